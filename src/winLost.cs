using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class winLost : MonoBehaviour{

	public GUIText scores;
	public GUITexture winText;
	public GameObject container; // the instantiated colors
	public GameObject particle; 
	public GUITexture winText2; // Losing
	public GameObject nextlevel; // Winning
	public GameObject restart;
	public GameObject backtomenu;
	
	public Texture LostPicture; // Lost Picture
	
	
	
	private int levelTimer; // this is how long the player has to play
	private float reactionTime;
	
	
	public int maxLevelScore;
	public int counterScore;
	private bool testApp = true;
	private bool destroying; // the balls' Destroying has started
    public GameObject explosion; // balls destroying explosion


	public virtual void Start(){
		nextlevel.active = false; // = Next Level Button
		restart.active =false; // Restart Button
        backtomenu.active = false; // Back to Menu Button
	}
	
	public virtual void Update(){
        if (Input.GetKeyUp(KeyCode.Escape)) // Back to the menu
            Application.LoadLevel(16); // back to the menu

		reactionTime +=Time.deltaTime;
		// Whole seconds since this script started, so the countdown steps once per second.
		float second = Mathf.Floor(reactionTime);
		
		
		if (Application.loadedLevel==1){
			levelTimer =200; // this is how long the player has to play
			maxLevelScore= 3000; // if reach or higher than this value your level is successful
		}
		
		else if (Application.loadedLevel==2){
			levelTimer =200;
			maxLevelScore = 3000;}
		
		else if (Application.loadedLevel==3){
			levelTimer =200;
			maxLevelScore = 3000;}
		
		else if (Application.loadedLevel==4){
			levelTimer =180;
			maxLevelScore = 3000;}
			
		else if (Application.loadedLevel==5){
			levelTimer =180;
			maxLevelScore = 3000;}
		
		else if (Application.loadedLevel==6){
			levelTimer =170;
			maxLevelScore = 5000;}
		
		else if (Application.loadedLevel==7){
			levelTimer =170;
			maxLevelScore = 5000;}
		
		else if (Application.loadedLevel==8){
			levelTimer =170;
			maxLevelScore = 5000;}
		
		else if (Application.loadedLevel==9){
			maxLevelScore = 5000;
			levelTimer =170;}
		
		else if (Application.loadedLevel==10){
			levelTimer =170;
			maxLevelScore = 5000;}
		
		else if (Application.loadedLevel==11){
			levelTimer =160;
			maxLevelScore =5000;}
		
		
		else if (Application.loadedLevel==12){
			levelTimer =160;
			maxLevelScore = 6000;}
		
		else if (Application.loadedLevel==13){
			levelTimer =160;
			maxLevelScore = 6000;}
			
		else if (Application.loadedLevel==14){
			levelTimer =160;
			maxLevelScore = 7000;}
	
		else if (Application.loadedLevel==15){
			levelTimer =900;
			maxLevelScore = 9000;}
		
		// The score text must begin with digits before a "/", e.g. "2500/3000" gives 2500; without
		// a "/" or with non-digits the parse throws.
		counterScore = int.Parse(scores.guiText.text.Substring(0,scores.guiText.text.IndexOf("/"))); // send the int from string
		
	    // Once the timer passes zero the display holds at "0" instead of going negative.
	    if (levelTimer-second>=0) this.guiText.text = ""+(levelTimer-second); // countdown
        else this.guiText.text = "0"; // it stops

		// Win and loss are only checked when the remaining time is exactly zero, which lasts for
		// one whole second of frames.
		if (levelTimer-second==0 && counterScore>=maxLevelScore){ // WINNING
			winText.guiTexture.enabled=true;  
           // Level 15 is the last, so it offers the menu instead of a next level.
           if(Application.loadedLevel<15){nextlevel.active = true; //Next Level Button
		   // The stored value only ever rises, so replaying an earlier level never lowers the
		   // unlocked level.
		   if(PlayerPrefs.GetInt("killredlevel")<Application.loadedLevel) PlayerPrefs.SetInt("killredlevel",Application.loadedLevel);}
		   else backtomenu.active=true;
		   Camera.main.GetComponent<clickdetecting>().enabled= false;
		   container.GetComponent<instantiate>().enabled=false;
		   // The script stays enabled while the balls are destroyed, so this branch runs again
		   // on later frames in the same second; Destroying starts once and disables it when done.
		   if (!destroying){ destroying = true; StartCoroutine( Destroying());}
            
            }
            
		
		else if(levelTimer-second==0 && counterScore<maxLevelScore){ // LOSING
		 killer.enable = false;  //disable mouse/finger down option
         Camera.main.GetComponent<clickdetecting>().enabled= false; // dont update etc
         StartCoroutine(afterGlassBrake());
            // release the Z depth lock of the balls:
            foreach(Transform child  in container.transform){
        child.gameObject.GetComponent<zlock>().enabled=false;
        }
		
		
		 container.GetComponent<instantiate>().enabled=false; // dont clone anymore
         ballsound.volumeUp = true; // shooting balls fall
         // Disabling right away runs the losing branch just once and stops the countdown updates.
         this.enabled = false; // no more Losing
  }
		       
	}
	
	public virtual IEnumerator  afterGlassBrake (){
		yield return new WaitForSeconds (1);
        winText2.guiTexture.texture = LostPicture; // Picture of the milk
		winText2.guiTexture.enabled=true; // PIcture appears
		backtomenu.active=true; // Back to the menu Button
		restart.active=true; // Restart Button
        } // GLASS BRAKE: draw with milk


public virtual IEnumerator Destroying () {
    // The first child each time, as a destroyed ball leaves the container by the next step.
    while(container.transform.childCount>0){
        Transform child = container.transform.GetChild(0);
        // Each explosion is cloned from the previous clone, since the field is overwritten with
        // every new instance.
        explosion = (GameObject)Instantiate(explosion,child.transform.position,child.transform.rotation);
        Destroy(child.gameObject);
        // One ball disappears every 1.5 seconds, e.g. 10 balls take 15 seconds.
        yield return new WaitForSeconds(1.5f);
    }
    this.enabled = false;
    } // destroy the balls / make a lot of particle after each one

}
