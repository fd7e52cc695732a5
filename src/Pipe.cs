/*
 * Shows pipe blockage. SetBlockage sets the target bulge scale, the drip and pressure effects and
 * the shake strength. Update eases toward these while time runs, and also eases the material's
 * _Speed_A toward Game.PercentBlocked.
 */
using UnityEngine;

public class Pipe : MonoBehaviour {

	public GameObject pipe;
	public GameObject pipePoo;

	public GameObject dripEffect;
	public GameObject[] pressureEffects;

	public Transform bulge;

	Vector3 _initialPosition;
	public float maxBulge = 1.75f;

	Vector3 _targetScale = Vector3.one;

	float _shakePower;

	void Awake()
	{
		// Shaking happens around this fixed local position rather than the position the object had
		// at Awake.
		_initialPosition = new Vector3(0.1776795f, 1.18f, 3.967061f);
	}

	void OnGameStart()
	{
		_shakePower = 0f;
		_targetScale = Vector3.one;
	}


	public void SetBlockage(int blockage)
	{
		float blockagePercentForScale = blockage / 4f;
		// Four blockages reach the full maxBulge depth. With 2 blockages the z scale is 1 + 0.5 ×
		// 0.75 = 1.375.
		_targetScale = new Vector3(1f, 1f, 1f + (blockagePercentForScale * (maxBulge - 1f)));
		
		dripEffect.SetActive(blockage > 0);
		
		for(int i = 0; i < pressureEffects.Length; i++)
		{
			pressureEffects[i].SetActive(blockage > i + 1);
		}

		// No shake up to two blockages; three blockages give 0.002 and five give 0.006.
		_shakePower = Mathf.Max(0, blockage - 2) * 0.002f;
	}

	void Update()
	{
		if(Time.timeScale == 0) return;

		if(_shakePower > 0)
		{
			transform.localPosition = _initialPosition + new Vector3(Random.Range(-_shakePower, _shakePower),
			                                                           Random.Range(-_shakePower, _shakePower), 0);
		}

		// Eases the bulge toward the scale that the blockage sets.
		bulge.localScale = Vector3.Lerp(bulge.localScale, _targetScale, Time.deltaTime * 10);

		float currentSpeed = Mathf.Lerp(pipePoo.renderer.material.GetFloat("_Speed_A"), Game.PercentBlocked, Time.deltaTime * 10);

		pipePoo.renderer.material.SetFloat("_Speed_A", currentSpeed);
	}

	void OnGameOver()
	{
		_shakePower = 0f;
	}
}
