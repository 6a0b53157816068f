/*
 * While the static turnOn flag is set, clicking plays this object's sound and destroys the object
 * 0.1 seconds later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class click : MonoBehaviour
{
	public static bool turnOn = true;
	public virtual void Start() => turnOn = true;
	
	public virtual IEnumerator OnMouseDown()
	{
		if (turnOn)
		{
			audio.Play();
			yield return new WaitForSeconds(0.1f);
			Destroy(gameObject);
		}
	}
}
