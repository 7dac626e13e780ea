/*
 * Fades a sprite's alpha over one second, then removes only this component. An alphas value of 1
 * fades out and 0 fades in.
 */
using System;
using UnityEngine;

[Serializable()]
public class AlphaBgSdw : MonoBehaviour{
     public float alphas;
     int side;
     float timer;
	
     public virtual void Start() {
         // Any other alphas value leaves side at 0, so the alpha never changes and the component
         // stays.
         if (alphas==1) { side = -1; timer = 1;}
         if (alphas==0) { side = 1; timer = 0;}
	}

     public virtual void Update() {
   timer+=Time.deltaTime*side;
        Color color = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
        color.a = timer;
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = color;
        if (side == -1) {if (timer < 0){Destroy(this);}} else {if (timer > 1){Destroy(this);}}
	}
	
	public virtual void Main() {
	}
}
