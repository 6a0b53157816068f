/*
 * Handles clicks in a level: a ray from this camera finds a ball, its colour and position are
 * stored, and its chack.Start runs to clear matching neighbours while a crack sound plays. The
 * static destroyed counter, raised by chack, decides the score. With no match, 50 points are taken
 * off at once. Otherwise chack starts scoresCalculation, which waits 0.2 seconds, adds a bonus by
 * group size and resets the counter. The score exists only as the "score/max" string in scoreText
 * and is parsed back on each click.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class clickdetecting : MonoBehaviour
{
	/// <summary>
	/// Shared across instances; chack adds one for each ball it destroys, and scoresCalculation
	/// sets it back to 0.
	/// </summary>
	public static int destroyed;
	public Material score10;
	public Material score30;
	public Material score50;
	public Material score100;
	public Material score150;
	public Material score200;
	public Material score250;
	public Material score300;
	public GameObject scoreParticle;
	public GUIText scoreText;
	/// <summary>
	/// Parsed from scoreText on each click; scoresCalculation adds its bonus to this snapshot.
	/// </summary>
	public int counterScore;
	public int maxLevelScore;
	public AudioClip crackSound;
	/// <summary>
	/// Colour and position of the last clicked ball, used to tint and place the score particles.
	/// </summary>
	private Color color;
	private Vector3 hitPosition;
	public virtual void Start()
	{
		// Score ceiling by scene index: 3000 for scenes 1-5, 5000 for 6-11, 6000 for 12-13, 7000
		// for 14 and 9000 for 15. Any other scene keeps the inspector value.
		if (Application.loadedLevel == 1)
			maxLevelScore = 3000;
		else if (Application.loadedLevel == 2)
			maxLevelScore = 3000;
		else if (Application.loadedLevel == 3)
			maxLevelScore = 3000;
		else if (Application.loadedLevel == 4)
			maxLevelScore = 3000;
		else if (Application.loadedLevel == 5)
			maxLevelScore = 3000;
		else if (Application.loadedLevel == 6)
			maxLevelScore = 5000;
		else if (Application.loadedLevel == 7)
			maxLevelScore = 5000;
		else if (Application.loadedLevel == 8)
			maxLevelScore = 5000;
		else if (Application.loadedLevel == 9)
			maxLevelScore = 5000;
		else if (Application.loadedLevel == 10)
			maxLevelScore = 5000;
		else if (Application.loadedLevel == 11)
			maxLevelScore = 5000;
		else if (Application.loadedLevel == 12)
			maxLevelScore = 6000;
		else if (Application.loadedLevel == 13)
			maxLevelScore = 6000;
		else if (Application.loadedLevel == 14)
			maxLevelScore = 7000;
		else if (Application.loadedLevel == 15)
			maxLevelScore = 9000;
		// For example, level 1 shows "0/3000".
		scoreText.text = "0/" + maxLevelScore;
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
			Application.LoadLevel(16);
		if (Input.GetButtonDown("Fire1"))
		{
			Ray ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Only a hit within 30 units on an object with a rigidbody counts as a ball click.
			if (Physics.Raycast(ray, out hit, 30f) && (bool) hit.rigidbody)
			{
				hitPosition = hit.collider.transform.position;
				// The name picks the tint for the score particle; a name outside these five keeps
				// the previous colour.
				if (hit.collider.name == "yellow(Clone)")
					color = Color.yellow;
				else if (hit.collider.name == "red(Clone)")
					color = Color.red;
				else if (hit.collider.name == "blue(Clone)")
					color = Color.blue;
				else if (hit.collider.name == "green(Clone)")
					color = Color.green;
				else if (hit.collider.name == "orange(Clone)")
					color = new Color(1f, 0.6f, 0);
				// Calling Start directly runs the match check now, so if the ball matched,
				// destroyed is already at least 1 when read below.
				hit.collider.gameObject.GetComponent<chack>().Start();
				audio.volume = 0.7f;
				audio.PlayOneShot(crackSound);
				// The score is the text before the slash, so "120/3000" gives 120.
				counterScore = int.Parse(scoreText.guiText.text.Substring(0, scoreText.guiText.text.IndexOf("/")));
				// No match was found, so the click costs 50 points, floored at 0: 120 becomes 70,
				// and 30 becomes 0.
				if (destroyed <= 0)
				{
					// Particles spawn 0.3 lower on z than the ball.
					GameObject score10Obj = (GameObject) Instantiate(scoreParticle, hitPosition - new Vector3(0, 0, 0.3f), Quaternion.identity);
					score10Obj.renderer.material = score10;
					score10Obj.renderer.material.color = color;
					if (counterScore >= 50)
						scoreText.text = (counterScore - 50) + "/" + maxLevelScore;
					else
						scoreText.text = "0/" + maxLevelScore;
				}
			}
		}
	}
	
	/// <summary>
	/// Started by chack after a match; the 0.2 second wait gives enabled neighbours time to run
	/// their own check and raise destroyed before it is read.
	/// </summary>
	public virtual IEnumerator scoresCalculation()
	{
		yield return new WaitForSeconds(0.2f);
		// The bonus grows with group size: 3 balls add 30, 5 add 100, and 9 or more add 300, while
		// 1 or 2 add nothing. With counterScore 120 and destroyed 4 in scene 1, the text becomes
		// "170/3000".
		if (destroyed == 3)
		{
			GameObject score30Obj = (GameObject) Instantiate(scoreParticle, hitPosition - new Vector3(0, 0, 0.3f), Quaternion.identity);
			score30Obj.renderer.material = score30;
			score30Obj.renderer.material.color = color;
			scoreText.text = (counterScore + 30) + "/" + maxLevelScore;
		}
		else if (destroyed == 4)
		{
			GameObject score50Obj = (GameObject) Instantiate(scoreParticle, hitPosition - new Vector3(0, 0, 0.3f), Quaternion.identity);
			score50Obj.renderer.material = score50;
			score50Obj.renderer.material.color = color;
			scoreText.text = (counterScore + 50) + "/" + maxLevelScore;
		}
		else if (destroyed == 5)
		{
			GameObject score100Obj = (GameObject) Instantiate(scoreParticle, hitPosition - new Vector3(0, 0, 0.3f), Quaternion.identity);
			score100Obj.renderer.material = score100;
			score100Obj.renderer.material.color = color;
			scoreText.text = (counterScore + 100) + "/" + maxLevelScore;
		}
		else if (destroyed == 6)
		{
			GameObject score150Obj = (GameObject) Instantiate(scoreParticle, hitPosition - new Vector3(0, 0, 0.3f), Quaternion.identity);
			score150Obj.renderer.material = score150;
			score150Obj.renderer.material.color = color;
			scoreText.text = (counterScore + 150) + "/" + maxLevelScore;
		}
		else if (destroyed == 7)
		{
			GameObject score200Obj = (GameObject) Instantiate(scoreParticle, hitPosition - new Vector3(0, 0, 0.3f), Quaternion.identity);
			score200Obj.renderer.material = score200;
			score200Obj.renderer.material.color = color;
			scoreText.text = (counterScore + 200) + "/" + maxLevelScore;
		}
		else if (destroyed == 8)
		{
			GameObject score250Obj = (GameObject) Instantiate(scoreParticle, hitPosition - new Vector3(0, 0, 0.3f), Quaternion.identity);
			score250Obj.renderer.material = score250;
			score250Obj.renderer.material.color = color;
			scoreText.text = (counterScore + 250) + "/" + maxLevelScore;
		}
		else if (destroyed > 8)
		{
			GameObject score300Obj = (GameObject) Instantiate(scoreParticle, hitPosition - new Vector3(0, 0, 0.3f), Quaternion.identity);
			score300Obj.renderer.material = score300;
			score300Obj.renderer.material.color = color;
			scoreText.text = (counterScore + 300) + "/" + maxLevelScore;
		}
		// Reset so the next group counts from zero.
		destroyed = 0;
	}
}
