/*
 * Each frame, randomly drifts the material's _WaveAndDistance x upward and y downward.
 */
using System;
using UnityEngine;

public class WindWave : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Vector4 vector = renderer.material.GetVector("_WaveAndDistance");
		// Each step lies between zero and 0.1 times w per second, so a w of zero stops the drift.
		vector.x = vector.x + Time.deltaTime * 0.1f * vector.w * UnityEngine.Random.value;
		vector.y = vector.y - Time.deltaTime * 0.1f * vector.w * UnityEngine.Random.value;
		renderer.material.SetVector("_WaveAndDistance", vector);
	}
}
