/*
 * Drives the player. A click raycasts at the clicked world point. The pause button toggles the
 * time scale and its sprite. The stop button restores time, requests an ad and reloads scene 1.
 * Any click not on pause counts a jump, plays a sound, flips global horizontal gravity and
 * squashes the sprite. The hero climbs at a constant speed that Gener sets. Collisions kill the
 * hero on enemies, record per-mode bests, or collect gold.
 */
using System;
using UnityEngine;

[Serializable()]
public class Control : MonoBehaviour{
	/// <summary>
	/// Alternates between 0 and 1; 0 means gravity toward +x and 1 means toward -x.
	/// </summary>
	int side;

	public float speed;
	
     float nomove;
     float nomove2;

	int moved;
	public Sprite[] sprites;
	/// <summary>
	/// Set to 1 by a tap and cleared when the squash and stretch animation ends.
	/// </summary>
	int spridle;
	/// <summary>
	/// Holds -11 right after a tap and -10 at rest; a positive value counts down the short stretch.
	/// </summary>
	float sprTimer;
	
	public GameObject DeathParticle;
	public GameObject TextGold;
	public GameObject GoldIco;
     public GameObject GoldEff;
	public Sprite[] Sprites;
	
	
	// Is called once per frame
	public virtual void Update () {
		
	     if (Input.GetMouseButtonDown(0)) {

            // Only the pause button sets this, so pausing does not also trigger a jump.
            int flagTap=0;
		    //Если нажатый объект лейбл То\\\\\\
			Vector2 touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
            // A zero direction and zero distance make the raycast return whatever collider lies
            // under the click point.
            RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero, 0);
              
            if (hit) 
			{													
				if (hit.transform.name=="b_stop")
				{Time.timeScale = 1; GameObject.Find("ADS").BroadcastMessage("Show"); Application.LoadLevel(1);}
				
				if (hit.transform.name=="b_pause")
				{ 
                 // The time scale flips from 1 to 0 and back; sprites[1] is shown while paused.
                 Time.timeScale=1-Time.timeScale; flagTap=1; 
                 if (Time.timeScale==0)
                 {((SpriteRenderer)hit.transform.GetComponent(typeof(SpriteRenderer))).sprite=((Texture_bank)hit.transform.GetComponent(typeof(Texture_bank))).sprites[1];}
                 else
                 {((SpriteRenderer)hit.transform.GetComponent(typeof(SpriteRenderer))).sprite=((Texture_bank)hit.transform.GetComponent(typeof(Texture_bank))).sprites[0];} 
				}
				
			}
            if (flagTap !=1)
            {
               PlayerPrefs.SetInt("Jumps", PlayerPrefs.GetInt("Jumps") +1);
               GetComponent<AudioSource>().Play();
          
               side = 1-side;
               spridle=1;
               sprTimer=-11;
               gameObject.transform.localScale= new Vector3 (0.5f, 0.32f, 1);
               // Physics2D.gravity is a global setting, so this flips gravity for every rigidbody,
               // not just the hero.
               if (side == 0) {Physics2D.gravity= new Vector2(9.81f, 0);} else {Physics2D.gravity= new Vector2(-9.81f, 0);}
		    }
		}
		
         transform.Translate (Vector3.up*speed*Time.deltaTime, Space.World);
         // Tap trace: the tap sets scale to 0.5 by 0.32 and sprTimer to -11, which this branch
         // ignores. On the next collision the hero stretches to 0.32 by 0.5 with sprTimer at 0.07.
         // About 0.07 s later it returns to 0.45 and spridle becomes 0.
         if (sprTimer > -5){
         sprTimer -= Time.deltaTime;
		    if (sprTimer < 0){
               sprTimer=-10;
	           gameObject.transform.localScale= new Vector3 (0.45f, 0.45f, 1);
          spridle=0;}
         }
	}
	
	public virtual void OnCollisionEnter2D (Collision2D coll) 
	 {//Столкновение с врагом
		if(coll.gameObject.tag == "Enemy")
          {
            Instantiate(DeathParticle, transform.position, DeathParticle.transform.rotation);
            // A new Control starts with side 0, so resetting gravity to +x keeps the next run
            // consistent.
            Physics2D.gravity= new Vector2(9.81f, 0);//Оставил гравитацию обратно на 1
            Camera.main.gameObject.AddComponent(typeof(RestartLevel));
            
            // Vibration is added only if missing, so repeated deaths do not stack copies.
            if (Camera.main.gameObject.GetComponent(typeof(Vibration))) { } else
		    {Camera.main.gameObject.AddComponent(typeof(Vibration));}
            // In mode 3 the best survival time is saved rounded up; for example, timerLvl 12.3
            // stores 13 if that beats the saved value.
            if (PlayerPrefs.GetInt("lvl_type") == 3)
            {
               if (PlayerPrefs.GetInt("timer") < Mathf.Ceil(((Gener)GameObject.Find("GENERATION").GetComponent(typeof(Gener))).timerLvl)) 
               {
                  PlayerPrefs.SetInt("timer", (int)Mathf.Ceil(((Gener)GameObject.Find("GENERATION").GetComponent(typeof(Gener))).timerLvl));
               }
            }
			
            // In mode 2 the highest level reached is saved instead.
            if (PlayerPrefs.GetInt("lvl_type") == 2)
            {
               if (PlayerPrefs.GetInt("hard") < Mathf.Ceil(((Gener)GameObject.Find("GENERATION").GetComponent(typeof(Gener))).level)) 
               {
                  PlayerPrefs.SetInt("hard", (int)Mathf.Ceil(((Gener)GameObject.Find("GENERATION").GetComponent(typeof(Gener))).level));
                 
               }
            }			
			
            PlayerPrefs.SetInt("Death", 1 + PlayerPrefs.GetInt("Death"));
		    // Destroy takes effect at the end of the frame, so the ad request below still runs.
		    Destroy(gameObject);	
             GameObject.Find("ADS").BroadcastMessage("Show"); 
          }
		// A landing squash can only start after a tap, while sprTimer is still at its -11 marker.
		if ((spridle==1)&&(!(sprTimer >= -1)))
			{
	         gameObject.transform.localScale= new Vector3 (0.32f, 0.5f, 1);
			sprTimer=0.07f;}
		   	           
          // Each gold pickup adds 5, updates the label and removes the coin.
          if (coll.gameObject.tag == "Gold")
          {
          PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") +5);
          ((TextMesh)TextGold.GetComponent(typeof(TextMesh))).text= PlayerPrefs.GetInt("gold")+"";
            Instantiate(GoldEff, coll.transform.position, coll.transform.rotation);
            // The icon copy is parented under GoldIco at double scale, and ScaleWidthToMin is
            // attached to it.
            var icon = Instantiate(GoldIco, GoldIco.transform.position, GoldIco.transform.rotation) as GameObject;
              icon.transform.parent=GoldIco.transform;
              icon.transform.localScale= new Vector3(2,2,2);
              icon.AddComponent(typeof(ScaleWidthToMin) );
              Destroy(coll.gameObject);
          }		   	
	}

	/// <summary>
	/// Gener calls this through BroadcastMessage for each generated element.
	/// </summary>
	public virtual void SetSpeed (float spd) {
		speed = spd;
	}

     public virtual void Main() {
         // These lookups replace any references set in the inspector.
         TextGold = GameObject.Find("TextGold");
         GoldIco = GameObject.Find("GoldIco");
	}
}
