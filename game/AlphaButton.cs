/*
 * Makes a sprite blink forever. A timer climbs and falls between -3 and 4, and its value is
 * written as the sprite's alpha each frame, clamped to 0..1. Each cycle is a one-second fade in, a
 * three-second hold, a one-second fade out and a three-second hold.
 */
using System;
using UnityEngine;

[Serializable()]
public class AlphaButton : MonoBehaviour{
     float timer;
     /// <summary>
     /// The timer rises first from start_time, so start_time sets the phase; for example -2 keeps
     /// the sprite hidden for 2 seconds before the first fade in.
     /// </summary>
     public float start_time;
     int side;
	
     public virtual void Start() {
     side = 1;
         timer=start_time;
	}

     public virtual void Update() {
               if (side == 0) { timer-=Time.deltaTime; }
               if (side == 1) { timer+=Time.deltaTime; }
               // Timer runs from -3 to 4, but alpha is clamped to 0..1, so the sprite holds hidden
               // and visible between fades.
               if (timer < -3) {side = 1- side; timer = 0;}
               if (timer >  4) {side = 1- side; timer = 1;}
        Color color = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
        color.a = timer;
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = color;
        if (timer < 0){
        color.a = 0;
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = color;}
        if (timer > 1){
        color.a = 1;
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = color;}
	}
	
	public virtual void Main() {
	}
}
