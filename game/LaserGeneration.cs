/*
 * Runs one laser wave and then removes itself. Start sizes the wave from Gener's level, rolls a
 * side for each laser into massiv and sets Gener.nokiller so only empty blocks spawn. Update then
 * steps through phases keyed on alpha, count and count2: the background fades out, warnings appear
 * one by one, and lasers fire on the same sides in the same order. The fade back in sends LevelUp
 * and UpdateColor, clears nokiller and destroys the object. Speed trails spawn throughout, faster
 * while the background is dark.
 */
using System;
using UnityEngine;

[Serializable()]
public class LaserGeneration : MonoBehaviour{
     public GameObject laser;
     public GameObject attention;
     public GameObject SpeedTrail;
     public int count;
     int count2;
     GameObject danger;
     GameObject GENERATION;
     GameObject bg;
     GameObject left_side;
     GameObject right_side;
     int max_count;
     public int[] massiv;
 
	float timer;
	 float timer2;
	 float timer3;
     float alpha;
	 
	 public LaserGeneration()
	 {
     // timer2 starting at 1.57 leaves about 1.57 seconds between the last warning and the first
     // laser; alpha starting at 1 means the fade-out begins from a fully opaque background.
     timer2=1.57f;
     alpha=1;
	 }
	
	public virtual void Start() {
		// The wave size grows with level, for example level 10 gives 5 lasers, capped at 7; the
		// zero case gives 5.
		count= (int)((((Gener)GENERATION.GetComponent(typeof(Gener))).level/2.5f)+1);
         if (count > 7){count = 7;}
         if (count==0){count = 5;}
         max_count = count;
         massiv = new int[count];
            // The loop counts count down to fill massiv, so count is reset to 0 to serve as the
            // warning index.
            for(int i = 0;count > 0;i++,count--)
            {
                // The integer Range excludes its max, so each entry is 0 for the left side or 1
                // for the right.
                massiv[i] = UnityEngine.Random.Range (0, 2);
            }
         count = 0;
         ((Gener)GENERATION.GetComponent(typeof(Gener))).nokiller = true;
	}

	 public virtual void Update() {
		SpeedTrailEffect();
         // Phase 1 fades the background out, phase 2 places one warning per side every 0.77
         // seconds, phase 3 fires the lasers in the same order, and phase 4 fades back in.
         if (alpha > 0.01f && count2 == 0)
         {
             // At 0.22 per second, the fade from 1 down to the 0.01 threshold takes about 4.5
             // seconds.
             alpha-=Time.deltaTime*0.22f;
             Color color = ((SpriteRenderer)bg.GetComponent(typeof(SpriteRenderer))).color;
             color.a = alpha;
             ((SpriteRenderer)bg.GetComponent(typeof(SpriteRenderer))).color = color;
         }
         else
         {
           // timer starts at 0, so the first warning appears on the first frame after the fade.
           timer-=Time.deltaTime;
                 if (count < max_count)
                 {
                    if (timer < 0)
                    {
                        if (massiv[count]==1){Instantiate(attention, right_side.transform.position, attention.transform.rotation);     }
                        if (massiv[count]==0){Instantiate(attention, left_side.transform.position,  attention.transform.rotation);   }
                       timer = 0.77f;
                       count++;
                    }
                 }
                 else
                 {
			         if (count2<max_count )
			         {
        		        if (timer2 < 0)
                        {
		                  if (massiv[count2]==1){Instantiate(laser, right_side.transform.position+ Vector3.up*15, laser.transform.rotation);}
	                      if (massiv[count2]==0){Instantiate(laser,  left_side.transform.position+ Vector3.up*15, laser.transform.rotation);}
                            // Dodge counts every laser fired, whether or not the hero survives it.
                            PlayerPrefs.SetInt("Dodge", 1 + PlayerPrefs.GetInt("Dodge"));
		                  timer2=0.77f;
		                  count2++;
		                }
                        timer2-=Time.deltaTime;
                        // alpha set to 0 marks the start of phase 4, so LevelUp runs exactly once.
                        alpha=0;
                     }
                     else
                     {
                        if (alpha == 0)
                        {
							
                        // Surviving the wave levels up only if the hero is still alive.
                        if (GameObject.Find("hero"))
						{GENERATION.BroadcastMessage("LevelUp");}
						
                         // BroadcastMessage runs LevelUp at once, so this color update already
                         // sees the new level; it is sent even when the hero is gone.
                         Camera.main.gameObject.BroadcastMessage("UpdateColor", ((Gener)GENERATION.GetComponent(typeof(Gener))).level);
                        }
                        alpha+=Time.deltaTime*0.3f;
                        if (alpha > 1)
                        {
                            alpha = 1;
                              ((Gener)GENERATION.GetComponent(typeof(Gener))).nokiller = false;
                                Color opaque = ((SpriteRenderer)bg.GetComponent(typeof(SpriteRenderer))).color;
                                opaque.a = alpha;
                                ((SpriteRenderer)bg.GetComponent(typeof(SpriteRenderer))).color = opaque;
                                // Destroy takes effect at the end of the frame, so the color write
                                // below still runs with alpha 1.
                                Destroy(gameObject);
                        }
                            Color color = ((SpriteRenderer)bg.GetComponent(typeof(SpriteRenderer))).color;
                            color.a = alpha;
                            ((SpriteRenderer)bg.GetComponent(typeof(SpriteRenderer))).color = color;
                     }
                 }
         }
	 }
	 
     public virtual void SpeedTrailEffect()
     {
    timer3-=Time.deltaTime;
    if (timer3 < 0)
    {
    timer3 = 0.2f;
        // Every 0.2 seconds one trail spawns at a random offset right of the camera and one
        // mirrored to the left, 10 units up; their speed is -(30 - 10 * alpha), so -20 with the
        // background opaque and -30 when it is dark.
        float offset = UnityEngine.Random.Range (1.9f, 5.2f);
        GameObject strail = Instantiate(SpeedTrail, Camera.main.transform.position + new Vector3(offset,10,10), SpeedTrail.transform.rotation) as GameObject;
        ((MovementDown)strail.GetComponent(typeof(MovementDown))).speed = ((10 - alpha * 10)+20)*-1;
        
        offset = UnityEngine.Random.Range (-1.9f, -5.2f);
        strail = Instantiate(SpeedTrail, Camera.main.transform.position + new Vector3(offset,10,10), SpeedTrail.transform.rotation) as GameObject;
        ((MovementDown)strail.GetComponent(typeof(MovementDown))).speed = ((10 - alpha * 10)+20)*-1;
    }
    

     }
     
     
	
	public virtual void Main() {
         // Start reads GENERATION, so these lookups must run before Start.
         danger=GameObject.Find("danger");
         GENERATION=GameObject.Find("GENERATION");
		bg=GameObject.Find("bg");
         left_side=GameObject.Find("left_side");
         right_side=GameObject.Find("right_side");
	}
	
}
