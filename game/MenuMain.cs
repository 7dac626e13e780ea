/*
 * Drives the main menu scene. A click raycasts for a 2D collider and adds ButtonClick to the hit
 * object. When that animation ends, ButtonClick broadcasts DoAction back, and DoAction dispatches
 * on the object's name or tag. It changes PlayerPrefs, starts a fade and scene load, slides the
 * menus panel, or buys and selects heroes. Update finishes the pending action kept in info once a
 * second has passed or the panel reaches its stop. Main fills the scene references that Start,
 * GoldUpdate and YourClass write to, so it must run first.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuMain : MonoBehaviour
{
	// Mono

	private GameObject bg_sdw;
	private GameObject t_gold;
	private GameObject t_gold2;
	private GameObject t_class_name;
	private GameObject t_hard_lvl;
	private GameObject t_timer_lvl;
	private GameObject t_play_lvl;
	private GameObject t_nextlevel;

	public GameObject buyparticle;
	private string info = "";

	private float timer;

	/// <summary>
	/// Weighted sum that YourClass turns into a rank; timer and hard count double. It is computed
	/// only in Start.
	/// </summary>
	private float summ_level;

	private int lang = 0;

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("CurrentHero") == 0)
			PlayerPrefs.SetInt("CurrentHero", 1);

		// Setting key "1" to 1 marks hero 1 as owned; OnButtonHeroSelect reads the same key by
		// object name.
		PlayerPrefs.SetInt("1", 1);

		if ((Application.systemLanguage).ToString() + "" == "Russian")
			lang = 1;

		t_timer_lvl.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("timer") + "";
		t_hard_lvl.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("hard") + "";
		t_play_lvl.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("lvl") + "";

		summ_level = (PlayerPrefs.GetInt("timer") * 2) + (PlayerPrefs.GetInt("hard") * 2) + PlayerPrefs.GetInt("lvl");

		// Runs YourClass and GoldUpdate once, so the rank and gold labels are filled on entry.
		DoAction(gameObject);
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 pos=new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
			// A zero direction and zero distance return the collider under the clicked point.
			RaycastHit2D hit=Physics2D.Raycast(pos, Vector2.zero, 0);
			
			if (hit)
			{
				hit.transform.gameObject.AddComponent<ButtonClick>();
			}
		}
		
		
		timer += Time.deltaTime;
		
		if (info == "play")
		{
			// The one-second wait gives the AlphaBgSdw fade added in DoAction time to play.
			if (timer > 1)
			{
				// lvl_cur and lvl_type are left for the next scene. Type 1 plays the chosen level,
				// 2 is hard mode from level 1, and 3 is the timer mode with level 500.
				PlayerPrefs.SetInt("lvl_cur", PlayerPrefs.GetInt("lvl"));
				Application.LoadLevel("1");
				PlayerPrefs.SetInt("lvl_type", 1);
			}
		}
		
		
		if (info == "hardmode")
		{
			if (timer > 1)
			{
				PlayerPrefs.SetInt("lvl_cur", 1);
				Application.LoadLevel("1");
				PlayerPrefs.SetInt("lvl_type", 2);
			}
		}
		
		
		if (info == "exit")
		{
			if (timer > 1)
			{
				Application.Quit();
			}
		}
		
		
		
		if (info == "timer")
		{
			if (timer > 1)
			{
				PlayerPrefs.SetInt("lvl_cur", 500);
				PlayerPrefs.SetInt("lvl_type", 3);
				Application.LoadLevel("timelaps");
			}
		}
		
		
		GameObject menus = GameObject.Find("menus");
		if (info == "shop")
		{
			// Slides the panel left at 75 units per second. Once it passes -10 it is clamped there
			// and info is cleared, so the slide stops.
			menus.transform.Translate(Vector3.right * Time.deltaTime * -75);
			if (menus.transform.position.x < -10)
			{
				Vector3 p = menus.transform.position;
				p.x = -10;
				menus.transform.position = p;
				info = "";
			}
		}
		if (info == "back")
		{
			menus.transform.Translate(Vector3.right * Time.deltaTime * 75);
			if (menus.transform.position.x > 0)
			{
				Vector3 p = menus.transform.position;
				p.x = 0;
				menus.transform.position = p;
				info = "";
				
				// RateUs moves into view while the counter is 2 to 49, so it first shows on the
				// third return to this panel. rateyes sets the counter to 100 and rateno to -1;
				// both values are outside that range, and both buttons move the prompt back out.
				if (PlayerPrefs.GetInt("rate") > 1 && PlayerPrefs.GetInt("rate") < 50)
				{
					Vector3 rp = GameObject.Find("RateUs").transform.position;
					rp.y = 0;
					GameObject.Find("RateUs").transform.position = rp;
				}
				
				// The counter climbs only from 0 on, so the -1 of a declined prompt stays.
				if (PlayerPrefs.GetInt("rate") >= 0)
					PlayerPrefs.SetInt("rate", PlayerPrefs.GetInt("rate") + 1);
				
			}
		}
		if (info == "achive")
		{
			menus.transform.Translate(Vector3.right * Time.deltaTime * 75);
			if (menus.transform.position.x > 10)
			{
				Vector3 p = menus.transform.position;
				p.x = 10;
				menus.transform.position = p;
				info = "";
			}
		}
		
		
	}


	public virtual void  GoldUpdate ()
	{
		t_gold.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("gold") + "";
		t_gold2.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("gold") + "";
	}

	public virtual void  DoAction (GameObject infs)
	{
		var name = infs.name;
		
		YourClass();
		
		
		if (name == "lvlGold")
		{
			PlayerPrefs.SetInt("gold", 3765);
		}
		
		
		if (name == "rateyes")
		{
			PlayerPrefs.SetInt("rate", 100);
			PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + 500);
			Vector3 rp = GameObject.Find("RateUs").transform.position;
			rp.y = 900;
			GameObject.Find("RateUs").transform.position = rp;
			
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.IxveVik.TTD");
			
		}
		
		if (name == "rateno")
		{
			PlayerPrefs.SetInt("rate", -1);
			Vector3 rp = GameObject.Find("RateUs").transform.position;
			rp.y = 900;
			GameObject.Find("RateUs").transform.position = rp;
		}
		
		if (name == "lvlup")
		{
			PlayerPrefs.SetInt("lvl", PlayerPrefs.GetInt("lvl") + 1);
		}
		
		if (name == "lvldwn")
		{
			PlayerPrefs.SetInt("lvl", PlayerPrefs.GetInt("lvl") - 1);
		}
		
		
		// These set info and reset timer, so Update carries out the action one second later, after
		// the fade.
		if (name == "play" || name == "exit" || name == "timer" || name == "hardmode")
		{
			info = name;
			bg_sdw.AddComponent<AlphaBgSdw>();
			timer = 0;
		}
		
		if (name == "shop" || name == "back" || name == "achive")
		{
			info = name;
			timer = 0;
		}
		
		
		if (name == "get_coin")
		{
			info = name;
			GameObject.Find("ADS").BroadcastMessage("ShowRew");
			timer = 0;
		}
		
		
		
		
		if (name == "info")
		{
			timer = 0;
			Application.OpenURL("https://www.instagram.com/example.studio/");
			info = name;
		}
		
		if (name == "exit")
		{
			info = name;
			bg_sdw.AddComponent<AlphaBgSdw>();
			timer = 0;
		}
		
		
		// The previous hero is found by its number as an object name and reset to white. The new
		// hero is tinted green, and its name, which must parse as an int, becomes CurrentHero.
		if (infs.tag == "HeroSelect")
		{
			GameObject.Find(PlayerPrefs.GetInt("CurrentHero") + "").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
			infs.GetComponent<SpriteRenderer>().color = new Color(0, 1,0);
			PlayerPrefs.SetInt("CurrentHero", int.Parse(name));
		}
		
		if (infs.tag == "HeroBuy")
		{
			
			
			foreach (Transform child in infs.transform)
			{
				if (child.name == "text_price")
				{
					var gold = PlayerPrefs.GetInt("gold");
					// The price is parsed from the displayed text of the text_price child.
					var price = int.Parse(child.gameObject.GetComponent<TextMesh>().text);
					Debug.Log(price);
					
					if (gold >= price)
					{
						PlayerPrefs.SetInt("gold", gold - price);
						
						// Setting the key named after the hero to 1 records ownership.
						// OnButtonHeroSelect then retags the button HeroSelect and removes its
						// price children.
						PlayerPrefs.SetInt(infs.name, 1);
						
						infs.AddComponent<OnButtonHeroSelect>();
						
						Instantiate(buyparticle, infs.transform.position, buyparticle.transform.rotation);
					}
				}
			}
		}
		
		
		GoldUpdate();
	}

	/// <summary>
	/// Ranks rise every 30 points, and pproc is the percentage through the current band. Example:
	/// timer 20, hard 10 and lvl 15 give summ_level 75, which is past 60, so the rank is 3,
	/// advanced, at (75-60)/30*100 = 50%. At 30 or below pproc stays 0; above 180 it is fixed at
	/// 100.
	/// </summary>
	public virtual void   YourClass ()
	{
		//newbie, amateur, advanced, professional, expert, king, god
		
		var text = "";
		
		var cur = 1;
		
		var pproc = 0;
		
		if (lang == 1)
		text = "новичок";
		else
		text = "newbie";
		
		
		if (summ_level > 30)
		{
			
			if (lang == 1)
			text = "любитель";
			else
			text = "amateur";
			
			cur = 2;
			
			pproc = (int)(((summ_level - 30) / 30) * 100);
		}
		
		if (summ_level > 60)
		{
			if (lang == 1)
			text = "продвинутьIй";
			else
			text = "advanced";
			
			cur = 3;
			
			pproc = (int)(((summ_level - 60) / 30) * 100);
		}
		
		if (summ_level > 90)
		{
			if (lang == 1)
			text = "профессионал";
			else
			text = "professional";
			
			cur = 4;
			
			pproc = (int)(((summ_level - 90) / 30) * 100);
		}
		
		if (summ_level > 120)
		{
			
			if (lang == 1)
			text = "эксперт";
			else
			text = "expert";
			
			cur = 5;
			
			// Reaching expert moves _BlockHero 1000 units up, out of view.
			Vector3 bp = GameObject.Find("_BlockHero").transform.position;
			bp.y = 1000;
			GameObject.Find("_BlockHero").transform.position = bp;
			
			pproc = (int)(((summ_level - 120) / 30) * 100);
		}
		
		
		if (summ_level > 150)
		{
			if (lang == 1)
			text = "король";
			else
			text = "king";
			
			cur = 6;
			
			pproc = (int)(((summ_level - 150) / 30) * 100);
		}
		
		if (summ_level > 180)
		{
			if (lang == 1)
			text = "бог";
			else
			text = "god";
			
			
			cur = 7;
			
			pproc = 100;
		}
		
		
		t_nextlevel.GetComponent<TextMesh>().text = pproc + " / 100%";
		t_class_name.GetComponent<TextMesh>().text = cur + ". " + text;
	}

	public virtual void  Main ()
	{
		bg_sdw = GameObject.Find("bg_sdw");
		t_gold = GameObject.Find("t_gold");
		t_gold2 = GameObject.Find("t_gold2");
		t_class_name = GameObject.Find("t_class_name");
		t_hard_lvl = GameObject.Find("t_hard_lvl");
		t_timer_lvl = GameObject.Find("t_timer_lvl");
		t_play_lvl = GameObject.Find("t_play_lvl");
		t_nextlevel = GameObject.Find("t_nextlevel");
	}
}
