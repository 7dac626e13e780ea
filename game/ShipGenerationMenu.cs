/*
 * Every 0.15 seconds, clones the ship_up and ship_down templates at their own positions. Each
 * clone gets ShipMove so it moves, and is parented to the "menus" object. menus is set only in
 * Main, which must run before Update.
 */
using UnityEngine;

[System.Serializable]
public class ShipGenerationMenu : MonoBehaviour {

	public GameObject ship_up;
	public GameObject ship_down;

	private GameObject menus;

/// <summary>
/// Starting at zero makes the first pair spawn on the first frame.
/// </summary>
float timer = 0;
	// Use this for initialization
	public virtual void Start () {
		
	}	

	// Update is called once per frame

    public virtual void Update() {
		
		timer -= Time.deltaTime;
        if (timer < 0)
        {
						timer = 0.15f;

						GameObject up = (GameObject) Instantiate (ship_up, ship_up.transform.position, ship_up.transform.rotation);
						up.AddComponent (typeof(ShipMove));
						up.transform.parent = menus.transform;

						GameObject down = (GameObject) Instantiate (ship_down, ship_down.transform.position, ship_down.transform.rotation);
						down.AddComponent (typeof(ShipMove));
						down.transform.parent = menus.transform;
        }
	}

	public virtual void Main() {
		menus = GameObject.Find ("menus");
	}
}
