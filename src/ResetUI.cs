using UnityEngine;

public class ResetUI : MonoBehaviour {

	public GameObject mainMenuPanel;
	
	/// <summary>
	/// Hides every UI panel object except this one, then shows the main menu panel.
	/// </summary>
	void Start () {
		var objs = FindObjectsOfType (typeof (UIPanel)) as UIPanel[];
		
		foreach (var o in objs) {
			if (o.gameObject != gameObject) {
				o.gameObject.SetActive (false);
			}
		}
		
		mainMenuPanel.SetActive (true);
	}
}
