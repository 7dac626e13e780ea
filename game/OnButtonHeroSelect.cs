/*
 * Sets up a hero button once. If the key named after the object is 1, the price children are
 * removed and the tag becomes HeroSelect when price_hero exists; otherwise the tag is HeroBuy. The
 * current hero is tinted green, then the component removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class OnButtonHeroSelect : MonoBehaviour
{
	// Mono

	public virtual void  Start ()
	{
		if (PlayerPrefs.GetInt(name) == 1)
		{
			foreach (Transform child in transform)
			{
				if (child.name == "text_price")
				Destroy(child.gameObject);
				
				if (child.name == "price_hero")
				{
					Destroy(child.gameObject);
					gameObject.tag = "HeroSelect";
				}
			}
		} 
		else
		{
			gameObject.tag = "HeroBuy";
		}
		
		if (PlayerPrefs.GetInt("CurrentHero") == int.Parse(name))
			GetComponent<SpriteRenderer>().color = new Color(0, 1,0);
		
		Destroy(this);
	}

	// Common

	public virtual void  Main ()
	{
	}
}
