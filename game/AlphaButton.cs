using System;
using UnityEngine;

[Serializable()]
public class AlphaButton : MonoBehaviour{
     float timer;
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
        var flacitimer=timer;
        Color flaallpha;
        flaallpha = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
        float yial;
        flaallpha.a=yial = flacitimer;
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = flaallpha;
        if (timer < 0){var flanormalsize=0;
        Color flaswarrrm;
        flaswarrrm = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
        float yi;
        flaswarrrm.a=yi = flanormalsize;
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = flaswarrrm;}if (timer > 1){var flanormalbigsize=1;
        Color flaswarrrmbig;
        flaswarrrmbig = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
        float yibig;
        flaswarrrmbig.a=yibig = flanormalbigsize;
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = flaswarrrmbig;}
	}
	
	public virtual void Main() {
	}
}
