using UnityEngine;

/// <summary>
/// When the object falls below two units above the camera, it rolls once. On a one in four chance
/// it tints Ship, retags it "Enemy" and spawns a gold particle, then removes itself.
/// </summary>
[System.Serializable]
public class GoldLine : MonoBehaviour {

	private float timer;
	private int side;
	public GameObject Ship;
	public GameObject GoldParticle;
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(transform.position.y < Camera.main.transform.position.y + 2) {	
			
			int va = Random.Range(0, 4);
			// Range(0, 4) gives 0 to 3, so only one value in four matches.
			if(va == 1) {
				(Ship.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = new Color (230,0,255 );
				Ship.tag = "Enemy";
				Instantiate (GoldParticle, Ship.transform.position, GoldParticle.transform.rotation);
			}
			// Removing the component makes the roll happen only once per object.
			Destroy (this);
		
		}
	}

	public virtual void Main() {}
}
