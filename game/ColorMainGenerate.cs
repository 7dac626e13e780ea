/*
 * Holds background and wall colors for each level. UpdateColor paints the object named "bg" with
 * the background color and stores the wall color for other scripts to read. It also spawns the
 * level caption.
 */
using UnityEngine;

[System.Serializable]
public class ColorMainGenerate : MonoBehaviour {

	public Color[] bgcolor;
	public Color[] wallcolor;
	public Color CurColorBg;
	public Color CurColorWall;

	private GameObject bg;
	public GameObject TextLevel;

	
	// Use this for initialization
	public virtual void Awake () {

	}

	public virtual void UpdateColor(int lvl) {
		// lvl starts at 1, so level 1 reads index 0, and a level above the array length throws.
		CurColorBg = bgcolor [lvl-1];
		CurColorWall = wallcolor [lvl-1];
		(GameObject.Find ("bg").GetComponent (typeof(SpriteRenderer)) as SpriteRenderer).color = CurColorBg;
		// The caption appears 23 units above the camera and 10 units in front of it.
		Instantiate (this.TextLevel, Camera.main.transform.position + new Vector3 (0, 23, 10), this.TextLevel.transform.rotation);
	}
	
	public virtual void Main() {
		bg = GameObject.Find ("bg");
	}
}
