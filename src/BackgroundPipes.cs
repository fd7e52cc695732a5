/*
 * Eases the renderer material's _Offset value toward 1 after OnGameStart and back toward 0 after
 * OnGameExit.
 */
using UnityEngine;

public class BackgroundPipes : MonoBehaviour
{
	private float _targetOffset;

	private void Update()
	{
		// At 60 fps each frame closes about 0.8% of the remaining gap.
		float currentOffset = Mathf.Lerp(renderer.material.GetFloat("_Offset"), _targetOffset, Time.deltaTime * 0.5f);
		renderer.material.SetFloat("_Offset", currentOffset);
	}

	private void OnGameStart()
	{
		_targetOffset = 1;
	}

	private void OnGameExit()
	{
		_targetOffset = 0;
	}
}
