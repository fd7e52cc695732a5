/*
 * Plays one-shot visual effects by type at a world position through the static Play calls, which
 * forward to the single instance stored in Awake. Start instantiates and destroys each assigned
 * prefab once at (0, -100, 0). PlayEffect maps the EffectType to a prefab, fixes the position for
 * the X effect, instantiates the prefab and attaches SelfDestruct. PooSplatter goes to
 * PlayPooSplatter instead, which picks a random splatter prefab and a random z rotation and
 * attaches no SelfDestruct.
 */
using UnityEngine;

public class Effects : MonoBehaviour {

	/// <summary>
	/// Set in Awake and dereferenced by both static Play overloads, so calling them before any
	/// Effects has awoken throws a NullReferenceException.
	/// </summary>
	static Effects _instance;
	public GameObject hitEffect;
	public GameObject pooHitEffect;
	public GameObject weeHitEffect;
	
	public GameObject[] pooSplatters;

	public GameObject splashEffect;
	public GameObject badCrossEffect;

	public enum EffectType
	{
		Hit,
		PooHit,
		WeeHit,
		PooSplatter,
		Splash,
		X
	}

	void Awake()
	{
		_instance = this;
	}

	void Start () {

		Vector3 emptyPosition = new Vector3(0, -100, 0);
		Destroy(Instantiate(hitEffect, emptyPosition, Quaternion.identity));
		Destroy(Instantiate(pooHitEffect,emptyPosition, Quaternion.identity));
		Destroy(Instantiate(weeHitEffect, emptyPosition, Quaternion.identity));
		Destroy(Instantiate(splashEffect, emptyPosition, Quaternion.identity));
		Destroy(Instantiate(badCrossEffect, emptyPosition, Quaternion.identity));
		
		foreach (var poo in pooSplatters)
		{
			Destroy(Instantiate(poo, emptyPosition, Quaternion.identity));
		}
	}

	void PlayPooSplatter(Vector3 position)
	{
		GameObject splatter = Instantiate(pooSplatters[Random.Range(0, pooSplatters.Length)]) as GameObject;

		// Keeps depth at most -0.55: an incoming z of 0 becomes -0.55, while -1 stays -1.
		position.z = Mathf.Min(-0.55f, position.z);

		splatter.transform.position = position;
		splatter.transform.rotation = Quaternion.Euler(0, 0, Random.Range(0, 360));
	}

	void PlayEffect(EffectType effectType, Vector3 position, Quaternion rotation)
	{
		GameObject effect = null;

		switch (effectType)
		{
			case EffectType.Hit:
				effect = hitEffect;
				break;
			case EffectType.PooHit:
				effect = pooHitEffect;
				break;
			case EffectType.WeeHit:
				effect = weeHitEffect;
				break;
			case EffectType.PooSplatter:
				PlayPooSplatter(position);
				return;
			case EffectType.Splash:
				effect = splashEffect;
				break;
			case EffectType.X:
				effect = badCrossEffect;
				position.z = -0.6f;
				position.y = 0.79f;
				break;
		}

		var e = Instantiate(effect, position, rotation) as GameObject;
		e.AddComponent<SelfDestruct>();
	}

	public static void Play(EffectType effectType, Vector3 position)
	{
		_instance.PlayEffect(effectType, position, Quaternion.identity);
	}

	public static void Play(EffectType effectType, Vector3 position, Quaternion rotation)
	{
		_instance.PlayEffect(effectType, position, rotation);
	}
}
