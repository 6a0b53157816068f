/*
 * Plays the collision clip at 0.7, then 0.4, then 0.2 volume, then stays silent; while the static
 * volumeUp flag is set, each hit restarts at 0.7.
 */
using System;
using UnityEngine;

[Serializable]
public class ballsound : MonoBehaviour
{
	public AudioClip collisionSound;
	private byte play;
	public static bool volumeUp;
	public virtual void Start() => volumeUp = false;
	public virtual void OnCollisionEnter()
	{
		if (volumeUp)
			play = 0;
		audio.clip = collisionSound;
		if (play == 1)
			audio.volume = 0.4f;
		else if (play == 2)
			audio.volume = 0.2f;
		else if (play == 0)
			audio.volume = 0.7f;
		else
			play = 5;
		// The step only advances when a clip actually starts, so hits during playback keep the
		// same volume.
		if (!(audio.isPlaying) && play <= 2)
		{
			audio.Play();
			play++;
		}
	}
}
