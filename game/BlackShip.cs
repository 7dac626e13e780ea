/*
 * Waits until the hero is less than 6.3 units below this placeholder. It then plays an effect and
 * swaps the placeholder for a random ship prefab at the same scale. The hero field is set only in
 * Main, so Main must run before Update.
 */
using UnityEngine;

[System.Serializable]
public class BlackShip : MonoBehaviour {

	public GameObject ship_sprite;
	private GameObject hero;
	public GameObject[] ships;
	public GameObject effect;
	
	public virtual void Start() {
		// Range excludes 150, so the roll hits 100 one time in 150.
		int b = Random.Range (0, 150);
		if(b == 100)
			ship_sprite.tag = "Bonus";
	}

	// Update is called once per frame
	public virtual void Update () {
		if(transform.position.y < hero.transform.position.y + 6.3f) {	
			Instantiate (effect, ship_sprite.transform.position, effect.transform.rotation);
			// The index runs from 0 to 9, so ships needs at least ten entries.
			int a = Random.Range (0, 10);

			GameObject ship = (GameObject)Instantiate (ships [a], transform.position, transform.rotation);

			ship.transform.localScale = transform.localScale; 
				
			Destroy (gameObject);
		}

	}

	public virtual void Main() {
		hero = GameObject.Find("hero");
	}
}
