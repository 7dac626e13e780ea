/*
 * Builds the level as a column of elements and times each level. Awake reads the mode and level
 * from PlayerPrefs. Update advances timerLvl and, once it exceeds timerLvlmax, spawns LaserGen a
 * single time. Generate runs whenever a block scrolls away. It picks an element from a per-level
 * range, sets the hero's speed and the level duration, and stacks the element 1 unit above
 * LastElement. LevelUp resets the timer and, in mode 1, saves progress and awards gold.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable()]
public class Gener : MonoBehaviour{	
    public GameObject[] Elements;
    public GameObject LastElement;
    GameObject hero;
    GameObject lvl_progress;
    GameObject besttime_text;
    /// <summary>
    /// Counts levels cleared since this component was created; it feeds the WithoutDeath best.
    /// </summary>
    int lvl_wd;
    int MaxEl;
    public int level;
    public bool nokiller;
    public GameObject LaserGen;
    int enem;
    public float timerLvl;
    float timerLvlmax;
    /// <summary>
    /// Holds lvl_type: 3 shows seconds instead of a percentage, and 1 saves the level and awards
    /// gold.
    /// </summary>
    int types;
    /// <summary>
    /// Starts at 4 and grows by 0.088 per second, so it reaches 12.8 after 100 s; only level 500
    /// uses it as a speed.
    /// </summary>
    float speedTimerMode;
	
	public virtual void Awake () 
	{
		speedTimerMode=4f;
		types=PlayerPrefs.GetInt("lvl_type");
     MaxEl=Elements.Length;

		level=PlayerPrefs.GetInt("lvl_cur");
		// A missing key reads as 0, which is treated as level 1.
		if (level==0)
		{level = 1;}
		timerLvlmax=20;
		
		Camera.main.gameObject.BroadcastMessage("UpdateColor", level);
	}
	
	public virtual void Update () 
	{
	  timerLvl += Time.deltaTime;
	  speedTimerMode+=Time.deltaTime*0.088f; 
	  // hero becomes null once Control destroys it on death, which stops progress updates.
	  if (hero!=null){
	  ProgressPerc();}
	  
	  if (timerLvl > timerLvlmax) 
		 {
		 Instantiate(LaserGen, LaserGen.transform.position, LaserGen.transform.rotation);
		 // Parking the timer at -9999 stops the laser from spawning again until LevelUp resets
		 // timerLvl to 0.
		 timerLvl=-9999;
		 }
	}

	public virtual void Generate () 
	{
		int IndexElem=0;
		// The integer Random.Range excludes its upper bound, so this gives 0 or 1.
		int RandDirect=Random.Range(0, 2);
		int retry=0;
		 
		// Level 999 always rolls -1, which maps to element 20 below; levels missing from this
		// table keep index 0 and leave speed and duration unchanged.
		if (level==999){ IndexElem=Random.Range(-1, 0); hero.BroadcastMessage("SetSpeed", 4.6f);    timerLvlmax=3; }
		if (level==500){ IndexElem=Random.Range(0, 16); hero.BroadcastMessage("SetSpeed", speedTimerMode);		timerLvlmax=99999; }
		// Level 1 rolls -13 to 2. Values -13 to -2 and 0 give element 0, -1 gives element 20, and
		// 1 or 2 pick those elements.
		if (level==1){IndexElem=Random.Range(-13, 3); timerLvlmax=21; }
		if (level==2){IndexElem=Random.Range(-10, 4);   hero.BroadcastMessage("SetSpeed", 4.6f);    timerLvlmax=22; }
		if (level==3){IndexElem=Random.Range(-8, 5);    hero.BroadcastMessage("SetSpeed", 4.7f);    timerLvlmax=25; }
		if (level==4){IndexElem=Random.Range(-10, 6);      hero.BroadcastMessage("SetSpeed", 4.8f);    timerLvlmax=27; }
		if (level==5){IndexElem=Random.Range(-12, 7);      hero.BroadcastMessage("SetSpeed", 4.9f);    timerLvlmax=30; }
		if (level==6){IndexElem=Random.Range(-15, 9);      hero.BroadcastMessage("SetSpeed", 4.9f);    timerLvlmax=30; }
		if (level==7){IndexElem=Random.Range(-13, 10);      hero.BroadcastMessage("SetSpeed", 5f);    timerLvlmax=31; }
		if (level==8){IndexElem=Random.Range(-13, 12);      hero.BroadcastMessage("SetSpeed", 5.2f);    timerLvlmax=32; }
		if (level==9){IndexElem=Random.Range(-13, 13);      hero.BroadcastMessage("SetSpeed", 5.3f);    timerLvlmax=33; }
		if (level==10){IndexElem=Random.Range(-12, 14);      hero.BroadcastMessage("SetSpeed", 5.4f);    timerLvlmax=34; }
		
		if (level==11){IndexElem=Random.Range(1, 7);      hero.BroadcastMessage("SetSpeed", 5.5f);    timerLvlmax=35; }
		if (level==12){IndexElem=Random.Range(1, 8);      hero.BroadcastMessage("SetSpeed", 6.9f);    timerLvlmax=35; }
		if (level==13){IndexElem=Random.Range(-9, 15);      hero.BroadcastMessage("SetSpeed", 5.9f);    timerLvlmax=35; }
		if (level==14){IndexElem=Random.Range(-8, 15);      hero.BroadcastMessage("SetSpeed", 6.1f);    timerLvlmax=36; }
     if (level==15) {IndexElem=Random.Range(10, 13);  hero.BroadcastMessage("SetSpeed", 4.5f);timerLvlmax=20;}
		if (level==16){IndexElem=Random.Range(10, 15);      hero.BroadcastMessage("SetSpeed", 5f);    timerLvlmax=22; }
		if (level==17){IndexElem=Random.Range(15, 16);      hero.BroadcastMessage("SetSpeed", 6.5f);    timerLvlmax=25; }
		if (level==18){IndexElem=Random.Range(-7, 15);      hero.BroadcastMessage("SetSpeed", 6f);    timerLvlmax=38; }
		if (level==19){IndexElem=Random.Range(-6, 16);      hero.BroadcastMessage("SetSpeed", 6.4f);    timerLvlmax=40; }
     if (level==20) {IndexElem=Random.Range(-20, 16);  hero.BroadcastMessage("SetSpeed", 7.7f);    timerLvlmax=35;}
		if (level==21){IndexElem=Random.Range(-15, 16);      hero.BroadcastMessage("SetSpeed", 8.2f);    timerLvlmax=40; }
		if (level==22){IndexElem=Random.Range(-11, 16);      hero.BroadcastMessage("SetSpeed", 8.3f);    timerLvlmax=45; }
		
     if (level==23) {IndexElem=Random.Range(10, 17);  hero.BroadcastMessage("SetSpeed", 7f);timerLvlmax=35;}
		if (level==24){IndexElem=Random.Range(-6, 17);      hero.BroadcastMessage("SetSpeed", 8.2f);    timerLvlmax=45; }
		if (level==25){IndexElem=Random.Range(-4, 18);      hero.BroadcastMessage("SetSpeed", 8.5f);    timerLvlmax=48; }
		if (level==26){IndexElem=Random.Range(-5, 19);      hero.BroadcastMessage("SetSpeed", 8.5f);    timerLvlmax=50; }
		if (level==27){IndexElem=Random.Range(-5, 20);      hero.BroadcastMessage("SetSpeed", 8.3f);    timerLvlmax=50; }
		if (level==28){IndexElem=Random.Range(-4, 20);      hero.BroadcastMessage("SetSpeed", 8.3f);    timerLvlmax=50; }
		if (level==29){IndexElem=Random.Range(-2, 20);      hero.BroadcastMessage("SetSpeed", 8.4f);    timerLvlmax=50; }
		if (level==30){IndexElem=Random.Range(0, 20); hero.BroadcastMessage("SetSpeed", 8.5f);    timerLvlmax=60; }
		
		 // A negative roll, or any roll right after a nonzero element, becomes element 0, or
		 // element 20 when the roll is exactly -1. So level 11, which rolls 1 to 6, alternates
		 // with element 0.
		 if (((IndexElem<0)||(enem==1))){
		 if (IndexElem==-1)
		 { IndexElem=20; } else {IndexElem=0;}
		 enem=0;
		 }
		 if (IndexElem>0){
		 enem=1;}
		
		
		// Two NoMore elements in a row are not allowed; the recursive call rerolls everything,
		// including the mirroring, but enem keeps this attempt's update.
		if ((LastElement.tag=="NoMore" && Elements[IndexElem].tag == "NoMore")) {retry=1;} 
		
		if (level<0) {IndexElem=0;}
		
		if (nokiller){IndexElem=0;}
		
		
		
		
		if (retry!=1){
		GameObject NewElement = Instantiate(Elements[IndexElem], transform.position, Elements[IndexElem].transform.rotation) as GameObject;
		// The new element is centred at x 0, exactly one unit above the previous one.
		NewElement.transform.position = new Vector3(0, LastElement.transform.position.y+1, 0);
		// Half of the elements are mirrored by negating their x scale.
		if (RandDirect==1) {
			Vector3 scale = NewElement.transform.localScale;
			scale.x = scale.x *-1;
			NewElement.transform.localScale=scale;}
		LastElement=NewElement;} else
		{Generate();}
	}
	
	public virtual void ProgressPerc () 
	{
		int percent = 0;
		
		if (types!=3)
	   {
		 // For example, timerLvl 10 with a maximum of 21 gives 47.6, shown as 48%. After the
		 // laser, the negative timer leaves the text unchanged.
		 percent=(int)Mathf.Ceil((timerLvl/timerLvlmax)*100);
		  if (percent > 100){ percent=100;}
		  if (percent >=0) {((TextMesh)lvl_progress.GetComponent(typeof(TextMesh))).text= percent +"%";}
	   }
	   else
	   {
		   ((TextMesh)lvl_progress.GetComponent(typeof(TextMesh))).text= Mathf.Ceil(timerLvl).ToString()+"";
         ((TextMesh)besttime_text.GetComponent(typeof(TextMesh))).text= PlayerPrefs.GetInt("timer").ToString()+"";
	   }
	}

	public virtual void LevelUp() 
	{
	   lvl_wd=lvl_wd+1;
        // Saves the longest run of cleared levels without a death.
        if (PlayerPrefs.GetInt("WithoutDeath") < lvl_wd) {PlayerPrefs.SetInt("WithoutDeath", lvl_wd);}
		
		level++;
		timerLvl=0;
         // Only mode 1 saves the new level so that the next run starts from it.
         if (PlayerPrefs.GetInt("lvl_type") == 1)
         {
		    PlayerPrefs.SetInt("lvl", level);
		    PlayerPrefs.SetInt("lvl_cur", level);	
	   			GoldLevel();
         }
	}

	public virtual void GoldLevel() 
	{    
     var M_GoldEff= ((Control)hero.GetComponent(typeof(Control))).GoldEff;
     var M_GoldIco= GameObject.Find("GoldIco");
     var M_TextGold= GameObject.Find("TextGold");
		// level has already been incremented, so reaching level 5 awards 15 gold.
		var GoldOn= level*3;
		PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") +GoldOn);
        ((TextMesh)M_TextGold.GetComponent(typeof(TextMesh))).text= PlayerPrefs.GetInt("gold")+"";
      Instantiate(M_GoldEff, hero.transform.position, M_GoldEff.transform.rotation);
     // The icon spawns at the hero's position but is parented under GoldIco.
     var icon = Instantiate(M_GoldIco, hero.transform.position, M_GoldIco.transform.rotation) as GameObject;
      icon.transform.parent=M_GoldIco.transform;
      icon.transform.localScale= new Vector3(2,2,2);
      icon.AddComponent(typeof(ScaleWidthToMin) );
	}
	
	public virtual void Main() {
	 // Update and Generate depend on these lookups, including the hero used for speed broadcasts.
	 hero=GameObject.Find("hero");
     lvl_progress=GameObject.Find("lvl_progress");
         besttime_text=GameObject.Find("besttime_text");
	}
}
