/*
 * A trigger that destroys each object entering it and costs a life, switching the life icons to
 * match. When lives run out, it disables clicking, the winLost timer, spawning and each child's
 * zlock, sets the static ballsound flag and plays its sound. One second later it shows the lost
 * picture and activates the restart and back-to-menu objects. The static enable flag, set in
 * Start, stops all further handling after that.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class killer : MonoBehaviour
{
	public GameObject lives0;
	public GameObject lives1;
	public GameObject lives2;
	public GameObject lives3;
	public int lives;
	public GUIText time;
	public GameObject container;
	public GUITexture winText2;
	public GUITexture winText;
	public Texture LostPicture;
	public GameObject restart;
	public GameObject backtomenu;
	public killer() => lives = 3;
	public static bool enable = true;
	public virtual void Start() => enable = true;
	
	/// <summary>
	/// Returning IEnumerator lets Unity run this handler as a coroutine, which the one second wait
	/// needs.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider collider)
	{
		if (enable)
		{
			Destroy(collider.transform.gameObject);
			// With the default 3 lives, the first two escapes show two icons and then one, and the
			// third reaches the loss branch.
			lives--;
			if (lives == 3)
				lives3.transform.guiTexture.enabled = true;
			else if (lives == 2)
			{
				lives3.transform.guiTexture.enabled = false;
				lives2.transform.guiTexture.enabled = true;
			}
			else if (lives == 1)
			{
				lives3.transform.guiTexture.enabled = false;
				lives2.transform.guiTexture.enabled = false;
				lives1.transform.guiTexture.enabled = true;
			}
			else if (!this.restart.active)
			{
				// Cleared first so balls arriving during the one second wait are neither destroyed
				// nor counted.
				enable = false;
				lives3.transform.guiTexture.enabled = false;
				lives2.transform.guiTexture.enabled = false;
				lives1.transform.guiTexture.enabled = false;
				lives0.transform.guiTexture.enabled = true;
				Camera.main.GetComponent<clickdetecting>().enabled = false;
				time.GetComponent<winLost>().enabled = false;
				Camera.main.GetComponent<clickdetecting>().enabled = false;
				container.GetComponent<instantiate>().enabled = false;
				foreach (Transform child in container.transform)
				{
					child.gameObject.GetComponent<zlock>().enabled = false;
				}
				// From now on, every ball collision plays at the full 0.7 volume.
				ballsound.volumeUp = true;
				audio.Play();
				yield return new WaitForSeconds(1f);
				winText2.guiTexture.texture = LostPicture;
				winText2.guiTexture.enabled = true;
				this.backtomenu.active = true;
				this.restart.active = true;
			}
		}
	}
}
