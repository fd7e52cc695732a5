/*
 * Drives a paged prop-facts screen. Both entry handlers choose which exit button shows and reset
 * to page 0, and Next and Previous step the index within the gameplayProps range. UpdateFact then
 * rebuilds the page: it destroys every object tagged Prop, spawns the current prefab at
 * factPropPosition and converts it. It fills the title, text, good or bad markers and rotation
 * from the prop's factType.
 */
using UnityEngine;
using System.Collections.Generic;

public class FactController : MonoBehaviour {

	public GameObject exitToGameButton;
	public GameObject exitToMenuButton;
	public List<GameObject> gameplayProps;
	public Vector3 factPropPosition;
	public GameObject mainTitle;
	public GameObject nextButton;

	public UILabel factTitle;
	public UILabel factText;

	public GameObject[] factGood;
	public GameObject[] factBad;

	public UILabel pageNumber;
	
	private int _currentFact;
	
	public GameObject prevButton;
	
	void LearnThingsPressed() {
		exitToGameButton.SetActive(false);
		exitToMenuButton.SetActive(true);
		ResetTutorial();
	}
	
	void PlayGamePressed() {
		exitToGameButton.SetActive(true);
		exitToMenuButton.SetActive(false);
		ResetTutorial();
	}
	
	void ResetTutorial() {
		if(BlurCamera.IsSupportedDevice()) {
			Game.SetBlurEnabled(true);
		} else {
			mainTitle.SetActive(false);
		}
		_currentFact = 0;
		UpdateFact();
	}
	
	void NextFact() {
		// Clamped to the last index: with 5 props, index 4 stays 4, and UpdateFact hides the Next
		// button there.
		_currentFact = Mathf.Min(_currentFact + 1, gameplayProps.Count - 1);
		UpdateFact();
	}
	
	void PreviousFact() {
		_currentFact = Mathf.Max(_currentFact - 1, 0);
		UpdateFact();
	}
	
	void UpdateFact() {
		Cleanup();
		
		nextButton.SetActive(_currentFact < gameplayProps.Count - 1);
		
		prevButton.SetActive(_currentFact > 0);
		
		pageNumber.text = (_currentFact+1) + " of " + gameplayProps.Count;
		
		// Assumes each prefab carries a Prop component; the Prop-tagged objects removed by Cleanup
		// above are only destroyed at the end of the frame.
		GameObject fact = Instantiate(gameplayProps[_currentFact], factPropPosition, Quaternion.identity) as GameObject;
		Prop prop = fact.GetComponent<Prop>();
		
		prop.ConvertToFactProp();
		
		factTitle.text = FunFact.PopupTitle(prop.factType);
		factText.text = FunFact.PopupText(prop.factType);
		
		foreach(var g in factGood)
		{
			g.SetActive(FunFact.IsGood(prop.factType));
		}
		
		foreach(var b in factBad)
		{
			b.SetActive(!FunFact.IsGood(prop.factType));
		}
		
		fact.transform.localRotation = FunFact.Orientation(prop.factType);
		
	}
	
	void Cleanup()
	{
		//clean up old facts
		GameObject[] oldFacts = GameObject.FindGameObjectsWithTag("Prop");
		foreach (var old in oldFacts)
		{
			Destroy(old);
		}
	}
	
	void OnExitTutorial()
	{
		Cleanup();
		Game.SetBlurEnabled(false);
		mainTitle.SetActive(true);
	}
}
