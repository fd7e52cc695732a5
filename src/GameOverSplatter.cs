/*
 * On OnGameEnded, plays the splat animation, waits two seconds, sends OnSplatter through
 * Broadcast.All, then plays the melt animation.
 */
using UnityEngine;
using System.Collections;

public class GameOverSplatter : MonoBehaviour {
	
	IEnumerator PlaySplatter()
	{
		animation.Play("Splat_GameOver");
		yield return new WaitForSeconds(2);
		Broadcast.All("OnSplatter");
		animation.Play("Splat_GameOver_Melt");
	}
	
	void OnGameEnded()
	{
		StartCoroutine(PlaySplatter());
	}

}
