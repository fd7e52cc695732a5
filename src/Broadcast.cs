using UnityEngine;

public class Broadcast : MonoBehaviour 
{
	/// <summary>
	/// Broadcast a call to every game object
	/// </summary>
	
	public static void All (string func, object msg = null)
	{
		// A null or empty name sends nothing.
		if (func == null || func.Length == 0) return;
		GameObject[] objs = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		
		foreach (GameObject go in objs)
		{
			// Has to be a root object
			if (go && go.transform.parent == null)
				go.gameObject.BroadcastMessage(func, msg, SendMessageOptions.DontRequireReceiver);
		}
	}
}
