/*
 * Replaces this label's text with the next rotating fact on game over.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class FactLabel : MonoBehaviour {

	private UILabel _label;

	void Awake()
	{
		_label = GetComponent<UILabel>();
	}
	
	void OnGameOver()
	{	
		_label.text = FunFact.NextFact();
	}
}
