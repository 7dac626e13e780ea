using UnityEngine;

[System.Serializable]
public class BonusShip : MonoBehaviour {

	public GameObject ship_sprite;
	public GameObject[] ships;

	public virtual void Start() {
		
		// Same 1 in 150 bonus roll as BlackShip; the prefab sets ship_sprite.
		int b = Random.Range (0, 150);
		if(b == 100)
			ship_sprite.tag = "Bonus";	
		
	}

	public virtual void Main() {}
}
