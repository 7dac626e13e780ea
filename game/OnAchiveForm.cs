/*
 * Fills one achievement card from a saved stat. Start keeps the card's object name, finds its
 * t_progress and t_lvlachive children, then calls FillText. FillText picks the PlayerPrefs key by
 * that name: "1t" Jumps, "2t" Death, "3t" Dodge, "4t" WithoutDeath, "5t" timer. It then walks a
 * ladder of thresholds, where each threshold reached raises the level and moves the shown target
 * to the next step. A name outside these five leaves both texts untouched.
 */
using System;
using UnityEngine;

[Serializable]
public class OnAchiveForm : MonoBehaviour
{
	// Mono

	private string n_main;
	private GameObject t_progress;
	private GameObject t_lvlachive;

	public virtual void  Start ()
	{
		
		// The name is read once here, so renaming the object later does not change which stat is
		// shown.
		n_main = name;
		
		
		foreach (Transform child in transform)
		{
			if (child.name == "t_progress")
			t_progress = child.gameObject;
			
			if (child.name == "t_lvlachive")
			t_lvlachive = child.gameObject;
		}
		
		FillText();
		
	}

	public virtual void  FillText ()
	{
		
		// cur starts at 0, so a stat below the first threshold shows level 0.
		var lvl = 0;
		
		var txt = "";
		var cur = 0;
		
		
		
		/// LVL - 1 ///
		
		if (n_main == "1t")
		{
			// Thresholds are checked in rising order without else, so the last one reached wins.
			// Example: 1200 jumps passes 500 and 1000, which gives level 2 and the text 1200 /
			// 1700.
			lvl = PlayerPrefs.GetInt("Jumps");
			
			txt = lvl + " / 500";
			
			if (lvl >= 500)
			{
				cur = 1;
				txt = lvl + " / 1000";
			}
			
			if (lvl >= 1000)
			{
				cur = 2;
				txt = lvl + " / 1700";
			}
			
			if (lvl >= 1700)
			{
				cur = 3;
				txt = lvl + " / 3000";
			}
			
			if (lvl >= 3000)
			{
				cur = 4;
				txt = lvl + " / 5000";
			}
			
			if (lvl >= 5000)
			{
				cur = 5;
				txt = lvl + " / 10000";
			}
			
			if (lvl >= 10000)
			{
				cur = 6;
				txt = lvl + " / 20000";
			}
			
			if (lvl >= 20000)
			{
				cur = 7;
				txt = lvl + " / 40000";
			}
			
			if (lvl >= 40000)
			{
				cur = 8;
				txt = lvl + " / 70000";
			}
			
			if (lvl >= 70000)
			{
				// Past the top step the level stays 9 and the target stays 100000, even when lvl
				// is higher.
				cur = 9;
				txt = lvl + " / 100000";
			}
			
			
			
			// Both texts are written only inside a matched branch.
			t_progress.GetComponent<TextMesh>().text = txt;
			t_lvlachive.GetComponent<TextMesh>().text = cur + "";
		}
		
		
		/// LVL - 2 ///
		
		if (n_main == "2t")
		{
			// The same ladder on the Death count, with nine steps from 20 up to a final target of
			// 5000.
			lvl = PlayerPrefs.GetInt("Death");
			
			txt = lvl + " / 20";
			
			if (lvl >= 20)
			{
				cur = 1;
				txt = lvl + " / 50";
			}
			
			if (lvl >= 50)
			{
				cur = 2;
				txt = lvl + " / 100";
			}
			
			if (lvl >= 100)
			{
				cur = 3;
				txt = lvl + " / 200";
			}
			
			if (lvl >= 200)
			{
				cur = 4;
				txt = lvl + " / 400";
			}
			
			if (lvl >= 400)
			{
				cur = 5;
				txt = lvl + " / 700";
			}
			
			if (lvl >= 700)
			{
				cur = 6;
				txt = lvl + " / 1000";
			}
			
			if (lvl >= 1000)
			{
				cur = 7;
				txt = lvl + " / 1500";
			}
			
			if (lvl >= 1500)
			{
				cur = 8;
				txt = lvl + " / 2500";
			}
			
			if (lvl >= 2500)
			{
				cur = 9;
				txt = lvl + " / 5000";
			}
			
			
			
			t_progress.GetComponent<TextMesh>().text = txt;
			t_lvlachive.GetComponent<TextMesh>().text = cur + "";
		}
		
		
		/// LVL - 3 ///
		
		if (n_main == "3t")
		{
			// Dodge ladder with nine steps, up to a final target of 2000.
			lvl = PlayerPrefs.GetInt("Dodge");
			
			txt = lvl + " / 10";
			
			if (lvl >= 10)
			{
				cur = 1;
				txt = lvl + " / 30";
			}
			
			if (lvl >= 30)
			{
				cur = 2;
				txt = lvl + " / 50";
			}
			
			if (lvl >= 50)
			{
				cur = 3;
				txt = lvl + " / 100";
			}
			
			if (lvl >= 100)
			{
				cur = 4;
				txt = lvl + " / 200";
			}
			
			if (lvl >= 200)
			{
				cur = 5;
				txt = lvl + " / 350";
			}
			
			if (lvl >= 350)
			{
				cur = 6;
				txt = lvl + " / 600";
			}
			
			if (lvl >= 600)
			{
				cur = 7;
				txt = lvl + " / 800";
			}
			
			if (lvl >= 800)
			{
				cur = 8;
				txt = lvl + " / 1200";
			}
			
			if (lvl >= 1200)
			{
				cur = 9;
				txt = lvl + " / 2000";
			}
			
			
			t_progress.GetComponent<TextMesh>().text = txt;
			t_lvlachive.GetComponent<TextMesh>().text = cur + "";
		}
		
		
		
		
		/// LVL - 4 ///
		
		if (n_main == "4t")
		{
			// WithoutDeath uses small steps from 3 through 24 and ends at target 30.
			lvl = PlayerPrefs.GetInt("WithoutDeath");
			
			txt = lvl + " / 3";
			
			if (lvl >= 3)
			{
				cur = 1;
				txt = lvl + " / 5";
			}
			
			if (lvl >= 5)
			{
				cur = 2;
				txt = lvl + " / 7";
			}
			
			if (lvl >= 7)
			{
				cur = 3;
				txt = lvl + " / 9";
			}
			
			if (lvl >= 9)
			{
				cur = 4;
				txt = lvl + " / 11";
			}
			
			if (lvl >= 11)
			{
				cur = 5;
				txt = lvl + " / 13";
			}
			
			if (lvl >= 13)
			{
				cur = 6;
				txt = lvl + " / 15";
			}
			
			if (lvl >= 15)
			{
				cur = 7;
				txt = lvl + " / 19";
			}
			
			if (lvl >= 19)
			{
				cur = 8;
				txt = lvl + " / 24";
			}
			
			if (lvl >= 24)
			{
				cur = 9;
				txt = lvl + " / 30";
			}
			
			t_progress.GetComponent<TextMesh>().text = txt;
			t_lvlachive.GetComponent<TextMesh>().text = cur + "";
		}
		
		
		
		/// LVL - 5 ///
		
		if (n_main == "5t")
		{
			// The timer stat has only seven steps, so its card tops out at level 7 with target 100
			// sec.
			lvl = PlayerPrefs.GetInt("timer");
			
			txt = lvl + " / 60 sec.";
			
			if (lvl >= 60)
			{
				cur = 1;
				txt = lvl + " / 70 sec.";
			}
			
			if (lvl >= 70)
			{
				cur = 2;
				txt = lvl + " / 75 sec.";
			}
			
			if (lvl >= 75)
			{
				cur = 3;
				txt = lvl + " / 80 sec.";
			}
			
			if (lvl >= 80)
			{
				cur = 4;
				txt = lvl + " / 85 sec.";
			}
			
			if (lvl >= 85)
			{
				cur = 5;
				txt = lvl + " / 90 sec.";
			}
			
			if (lvl >= 90)
			{
				cur = 6;
				txt = lvl + " / 95 sec.";
			}
			
			if (lvl >= 95)
			{
				cur = 7;
				txt = lvl + " / 100 sec.";
			}
			
			
			t_progress.GetComponent<TextMesh>().text = txt;
			t_lvlachive.GetComponent<TextMesh>().text = cur + "";
		}
		
	}

	// Common

	public virtual void  Main ()
	{
	}
}
