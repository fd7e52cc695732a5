/*
 * On click, activates trueTarget and broadcasts trueMessage if the PlayerPrefs setting equals 1,
 * otherwise uses the IfFalse pair.
 */
using UnityEngine;

public class ButtonConditional : MonoBehaviour 
{
	public string setting;
	public GameObject trueTarget;
	public string trueMessage;
	public GameObject targetIfFalse;
	public string messageIfFalse;

	void OnClick () 
	{
		// A missing key reads as 0 and takes the false branch.
		if (PlayerPrefs.GetInt( setting, 0 ) == 1)
		{
			if (trueTarget!=null)
				NGUITools.SetActive( trueTarget, true );
			Broadcast.All(trueMessage);
		} else 
		{
		 	if (targetIfFalse!=null)
				NGUITools.SetActive( targetIfFalse, true );		
			Broadcast.All(messageIfFalse); 
		 } 
	}
} 
