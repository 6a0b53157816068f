/*
 * Flattens this ball and the children of the object named Container onto z 0, then looks for
 * children with the same tag. On a match it enables that child's chack, spawns an explosion,
 * counts this ball once and destroys it.
 */
using System;
using UnityEngine;

[Serializable]
public class chack : MonoBehaviour
{
	public GameObject particle;
	public GameObject explosion;
	private bool count;
	public chack() => count = true;
	
	public virtual void Start()
	{
		GameObject container = GameObject.Find("Container");
		rigidbody.position = new Vector3(rigidbody.position.x, rigidbody.position.y, 0);
		Vector3 mpos = transform.position;
		foreach (Transform child in container.transform)
		{
			Vector3 childPosition = child.position;
			childPosition.z = 0;
			child.position = childPosition;
			mpos.z = 0;
			float distanceBetween = (child.position - mpos).sqrMagnitude;
			// Squared distance above 0.0001 skips this ball itself; below 0.8 means within about
			// 0.89 units.
			if (distanceBetween > 0.0001f && !(distanceBetween >= 0.8f) && gameObject.tag == child.gameObject.tag)
			{
				child.gameObject.GetComponent<chack>().enabled = true;
				explosion = (GameObject) Instantiate(explosion, transform.position, transform.rotation);
				// count lets the shared counter rise, and the score coroutine start, at most once
				// per ball, even with several matching neighbours.
				if (count)
				{
					clickdetecting.destroyed++;
					// Skipped while time is paused.
					if (Time.timeScale != 0)
						Camera.main.GetComponent<clickdetecting>().StartCoroutine(Camera.main.GetComponent<clickdetecting>().scoresCalculation());
					count = false;
				}
				// Destroy takes effect at the end of the frame, so the loop still visits the
				// remaining children.
				Destroy(gameObject);
			}
		}
	}
}
