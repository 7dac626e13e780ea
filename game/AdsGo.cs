/*
 * Keeps one ad object alive across scene loads. Start sets up the ads service unless AdsOff is
 * set, then loads scene 1. Update counts elapsed time, and Show plays an interstitial only when
 * more than 85 seconds have passed since the last one. ShowRew plays a rewarded video whose
 * callback adds 100 gold in PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable()]
public class AdsGo : MonoBehaviour{
     public float gameTime;
     public bool AdsOff;
     int big;

     public virtual void Start () 
	 {
         // The object survives scene changes, so gameTime keeps counting across levels instead of
         // restarting.
         UnityEngine.Object.DontDestroyOnLoad(gameObject);
	     if (AdsOff==false)
         UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
         Application.LoadLevel(1);
	 }
	
	
     public virtual void Update () 
	 {
		gameTime += Time.deltaTime;
	 }
	
     public virtual void Show () 
	 {
	// For example, a call at gameTime 90 plays an ad and resets the clock, while a call at 40 does
	// nothing.
	if (gameTime > 85){
	// The clock resets even when AdsOff is true, so the 85-second gap applies either way.
	gameTime = 0;
	if (AdsOff==false) 
    UnityEngine.Advertisements.Advertisement.Show ();
		}		
 	}
     public virtual void ShowRew () 
	 {
	    UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
        options.resultCallback = this.HandleShowResult;
        UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
	 }
     public virtual void HandleShowResult (UnityEngine.Advertisements.ShowResult result) 
	 {
        // Only a finished video pays out; skipped and failed results are just logged.
        if (result == UnityEngine.Advertisements.ShowResult.Finished) {
            PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + 100);
            // BroadcastMessage calls GoldUpdate on every component of the camera object and its
            // children, so any gold display there can refresh.
            Camera.main.BroadcastMessage("GoldUpdate");
            UnityEngine.Debug.Log("Video completed - Offer a reward to the player");

        } else if (result == UnityEngine.Advertisements.ShowResult.Skipped) {
            UnityEngine.Debug.LogWarning("Video was skipped - Do NOT reward the player");

        } else if (result == UnityEngine.Advertisements.ShowResult.Failed) {
            UnityEngine.Debug.LogError("Video failed to show");
        }
	 }
	
	public virtual void Main() {
	}
}
