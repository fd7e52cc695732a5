/*
 * When clicked, sends the configured message name to every root object's hierarchy.
 */
using UnityEngine;

public class BroadcastButton : MonoBehaviour
{
	public string message;

	private void OnClick()
	{
		Broadcast.All(message);
	}
}
