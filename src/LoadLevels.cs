/*
 * On Awake, loads each listed scene additively, then destroys its own object if selfDestruct is
 * set.
 */
using UnityEngine;

public class LoadLevels : MonoBehaviour {

	public string[] levelsToLoad;
	public bool selfDestruct = true;

	void Awake () {
		foreach(string level in levelsToLoad)
		{
			Application.LoadLevelAdditive(level);
		}

		if(selfDestruct)
			Destroy(this.gameObject);
	}
}
