/*
 * Spawns a random prefab from ballsArray as a child of this object on a timer. Each one appears at
 * a random x between -2.2 and 3.1, at this object's y and at z 0. Both the interval and the value
 * the timer resets to depend on the scene index, so later scenes spawn faster.
 */
using System;
using UnityEngine;

[Serializable]
public class instantiate : MonoBehaviour
{
	public Transform[] ballsArray;
	public float instantiateSpeed;
	public float randomfloat;
	private float time;
	public instantiate() => instantiateSpeed = 0.35f;
	
	public virtual void Start()
	{
		// Scenes 11-15 shorten the default 0.35 s interval step by step, down to 0.2 s in scene
		// 15.
		if (Application.loadedLevel == 11)
			instantiateSpeed = 0.28f;
		else if (Application.loadedLevel == 12)
			instantiateSpeed = 0.27f;
		else if (Application.loadedLevel == 13)
			instantiateSpeed = 0.25f;
		else if (Application.loadedLevel == 14)
			instantiateSpeed = 0.23f;
		else if (Application.loadedLevel == 15)
			instantiateSpeed = 0.2f;
	}
	
	public virtual void Update()
	{
		time += Time.deltaTime;
		if (!(time < instantiateSpeed))
		{
			// Rounding a value from -0.4 to Length-0.6 gives an index from 0 to Length-1: with 5
			// prefabs, -0.4 to 4.4 rounds to 0 through 4.
			float rnd = Mathf.Round(UnityEngine.Random.Range(-0.4f, ballsArray.Length - 0.6f));
			Transform balls = (Transform) Instantiate(ballsArray[(int) rnd], new Vector3(UnityEngine.Random.Range(-2.2f, 3.1f), transform.position.y, 0), transform.rotation);
			// As a child, the ball is reached by code that walks this object's children, such as
			// the zlock loop in killer.
			balls.parent = transform;
			balls.Rotate(0, 0, 0);
			// Resetting below zero lengthens the gap. Scenes 1-5 wait 0.2 + 0.35 = 0.55 s between
			// spawns, scenes 6-10 wait 0.45 s, and scenes 11-15 wait just their interval.
			if (Application.loadedLevel == 1)
				time = -0.2f;
			else if (Application.loadedLevel == 2)
				time = -0.2f;
			else if (Application.loadedLevel == 3)
				time = -0.2f;
			else if (Application.loadedLevel == 4)
				time = -0.2f;
			else if (Application.loadedLevel == 5)
				time = -0.2f;
			else if (Application.loadedLevel == 6)
				time = -0.1f;
			else if (Application.loadedLevel == 7)
				time = -0.1f;
			else if (Application.loadedLevel == 8)
				time = -0.1f;
			else if (Application.loadedLevel == 9)
				time = -0.1f;
			else if (Application.loadedLevel == 10)
				time = -0.1f;
			else if (Application.loadedLevel == 11)
				time = 0;
			else if (Application.loadedLevel == 12)
				time = 0;
			else if (Application.loadedLevel == 13)
				time = 0;
			else if (Application.loadedLevel == 14)
				time = 0;
			else if (Application.loadedLevel == 15)
				time = 0;
		}
	}
}
