/*
 * Static lookup for the game's educational content: a fixed fact list with random and persisted
 * round-robin access, plus a popup title, popup text, good or bad classification and display
 * rotation for each PropType. The PropType lookups fall back to an empty string or the identity
 * rotation for types they do not list, such as Stretched. ResetKnownProps writes a zero
 * PlayerPrefs entry for every PropType below PropType_Max.
 */
using UnityEngine;

public class FunFact : MonoBehaviour {

	/// <summary>
	/// Enum order matters: ResetKnownProps casts the integers from 0 up to PropType_Max back to
	/// PropType, so PropType_Max has to stay last, and no entry is written for it.
	/// </summary>
	public enum PropType
	{
		Poo,
		ToiletPaper,
		EcoCleaner,
		Toilet,
		Oil,
		Apple,
		Steak,
		CottonBud,
		Nappy,
		BabyWipes,
		Bleach,
		Medicine,
		Goldfish,
		FalseTeeth,
		RubberChicken,
		Wee,
		Stretched,
		PropType_Max
	}

	/// <summary>
	/// NextFact persists an index into this array, so inserting or removing entries changes which
	/// fact a returning player sees next; the modulo in NextFact brings an out-of-range stored
	/// index back into range.
	/// </summary>
	static string[] _facts = {
		"In some parts of the world it is common to use your hand and water for wiping.",
		"There were no separate toilets for men and women in Europe until 1739 AD.",
		"The term ‘loo’ is thought to have originated from ‘Gardyloo’ which medieval English servants cried out as they emptied chamber pots out of upstairs windows.",
		"In Ancient China sewage (night soil) was in high demand for use over farmland as a crop fertiliser.",
		"An average person visits the toilet 2500 times per year, or 6-8 times a day. You end up spending about 3 years of your life on the toilet!",
		"MineNix has more than 8,000 kms of pipelines that carry wastewater.",
		"South Australia is serviced by 5 metro and 19 country wastewater treatment plants.",
		"Most sewer pipes have a slight downward slope to use gravity to move the waste through the system.",
		"Before toilet paper was invented people used sponges on sticks, corn cobs or wool.",
		"Recycled water is used to grow the bamboo that feeds Wang Wang and Funi, Adelaide Zoo’s pandas.",
		"The wastewater treatment process produces biosolids, which is used by farmers as a soil conditioner to improve soil fertility and crop growth.",
		"The average adult produces around 200g of poo and 2 litres of urine every day",
		"Methane gas generated during wastewater treatment is used to power the Bolivar and Glenelg plants.",
		"About 25–30 per cent of the wastewater received by MineNix (22–27 gigalitres) is recycled each year.",
		"In South Australia, recycled water is used for watering parks, sporting fields, vegetable crops and for flushing toilets.",
		"On average Australian’s use almost 9 sheets of toilet paper per trip and 20,805 sheets per year per person.",
		"Ancient Romans used pigeon poo to bleach their hair.",
		"In Ancient Rome, public latrines were long benches offering little privacy with keyhole-shaped openings over running water channels."
	};

	/// <summary>
	/// Picks uniformly from all facts; the int overload of Random.Range excludes its maximum, so
	/// the index stays between 0 and Length - 1.
	/// </summary>
	public static string RandomFact
	{
		get
		{
			return _facts[Random.Range(0, _facts.Length)];
		}
	}

	/// <summary>
	/// Advances a counter stored under the GameOverFact key and saves it at once, so the rotation
	/// carries on across sessions. With no stored value the default 0 becomes 1, so the first call
	/// returns the second fact. With the 18 facts here, a stored 17 becomes 18 and wraps to 0.
	/// </summary>
	public static string NextFact()
	{
		int index = PlayerPrefs.GetInt("GameOverFact", 0);
		index += 1;
		index %= _facts.Length;
		PlayerPrefs.SetInt("GameOverFact", index);
		PlayerPrefs.Save();

		return _facts[index];
	}

	/// <summary>
	/// Returns the popup heading for a prop type. Apple and Steak share a heading, and any type not
	/// listed, such as Stretched, yields an empty string.
	/// </summary>
	public static string PopupTitle(PropType type)
	{
		switch(type)
		{
			case PropType.Toilet:
				return "What should go thru? You decide!";
			case PropType.Poo:
				return "Poo belongs in the Loo!";
			case PropType.ToiletPaper:
				return "Tee Pee... break it down!";
			case PropType.EcoCleaner:
				return "Toilets love Eco-cleaner!";
			case PropType.Wee:
				return "Wee belongs in the Loo too!";
			case PropType.Oil:
				return "Oil and poo don't mix!";
			case PropType.Apple:
				return "Food scraps belong in the bin!";
			case PropType.Steak:
				return "Food scraps belong in the bin!";
			case PropType.CottonBud:
				return "Cotton buds are sneaky!";
			case PropType.Nappy:
				return "Nappies cause blockages!";
			case PropType.BabyWipes:
				return "Baby wipes don't break down!";
			case PropType.Bleach:
				return "Microbes think Bleach is killa!";
			case PropType.Medicine:
				return "Don't flush your Medicine!";
			case PropType.Goldfish:
				return "Fish heaven isn't in the Toilet!";
			case PropType.FalseTeeth:
				return "Grandpa won't be smiling!";
			case PropType.RubberChicken:
				return "It's a rubber chicken!";
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Returns the popup body text. Several types share one body through case fall-through, for
	/// example Apple, Steak and Goldfish, and any unlisted type yields an empty string.
	/// </summary>
	public static string PopupText(PropType type)
	{
		switch(type)
		{
			case PropType.Toilet:
				return "Swipe away the items that don't belong in the toilet. Leave the items that are safe. Tap the arrow below to learn more!";
			case PropType.Poo:
			case PropType.Wee:
				return "Our treatment plants are designed to treat poo and wee. Let the poo thru!";
			case PropType.ToiletPaper:
				return "Toilet paper is designed to be flushed, it breaks down well during the treatment process.";
			case PropType.EcoCleaner:
				return "Use environmentally friendly cleaners which don’t contain Phosphorus. Phosphorus can be harmful to the environment as it promotes the growth of plants in our water such as algae.";
			case PropType.Oil:
				return "Do not dispose of fats and oils down the sink or toilet, these can cause blockages in the pipes and sewers and they make the treatment process more difficult. ";
			case PropType.Apple:
			case PropType.Steak:
			case PropType.Goldfish:
				return "Food scraps and other organic matter result in more air being used in the treatment process, therefore more electricity. Use a sink strainer to stop scraps going down the drain. ";
			case PropType.CottonBud:
				return "Cotton buds, due to their dimensions, can slip through the screens and make it all the way through the treatment process and into the environment.";
			case PropType.Nappy:
				return "Nappies and sanitary products do not break down during the treatment process and can cause all sorts of problems and blockages. Carefully wrap these items and dispose of them in the bin.";
			case PropType.BabyWipes:
				return "Baby/personal wipes are thicker than toilet paper and don’t break down and can cause problems at smaller country treatment plants without fine screens.";
			case PropType.Bleach:
				return "Items like bleach and weed killer affect the microbes used in the wastewater treatment process and result in more pollutants being discharged at the end of the treatment process.";
			case PropType.Medicine:
				return "To avoid accidental poisoning and toxic releases into the environment, never pour unwanted medicines into the sink or toilet. You can take these to your local pharmacist for safe disposal.";			
			case PropType.FalseTeeth:
			case PropType.RubberChicken:
				return "Improper disposal of household items into the sewer makes the screening process more difficult and costly, increases electricity requirements and can result in more sewer chokes. ";
		}
		return string.Empty;
	}

	/// <summary>
	/// Exactly five types count as good: Poo, ToiletPaper, EcoCleaner, Toilet and Wee; every other
	/// value, Stretched and PropType_Max included, is false. FactController shows its good markers
	/// when this is true and its bad markers otherwise.
	/// </summary>
	public static bool IsGood(PropType type)
	{
		return type == PropType.Poo ||
			type == PropType.ToiletPaper ||
				type == PropType.EcoCleaner ||
				type == PropType.Toilet ||
				type == PropType.Wee;
	}

	/// <summary>
	/// Writes 0 under keys formed from "prop." plus the enum name, such as prop.Poo, for each type
	/// from Poo through Stretched, then saves once after the loop.
	/// </summary>
	public static void ResetKnownProps()
	{
		for(int i = 0; i < (int)PropType.PropType_Max; i++)
		{
			PlayerPrefs.SetInt("prop." + ((PropType)i), 0);
		}
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Gives fixed Euler rotations for seven types and the identity rotation for all others;
	/// FactController applies the result as the spawned prop's local rotation.
	/// </summary>
	public static Quaternion Orientation(PropType type)
	{		
		if(type == PropType.Toilet)
		{
			return Quaternion.Euler(350, 0, 0);
		}
		else if(type == PropType.ToiletPaper)
		{
			return Quaternion.Euler(337, 252, 338);
		}
		
		else if(type == PropType.BabyWipes)
		{
			return Quaternion.Euler(321, 295, 49);
		}
		
		else if(type == PropType.Bleach)
		{
			return Quaternion.Euler(0, 90, 0);
		}
		
		else if(type == PropType.Goldfish)
		{
			return Quaternion.Euler(18, 88, 348);
		}
		
		else if(type == PropType.Steak)
		{
			return Quaternion.Euler(353, 21, 1);
		}
		
		else if(type == PropType.RubberChicken)
		{
			return Quaternion.Euler(274, 25, 18);
		}
		
		
		return Quaternion.identity;
	}
}
