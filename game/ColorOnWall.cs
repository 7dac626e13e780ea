/*
 * Tints the sprite with the camera's current wall color once, at start.
 */
using UnityEngine;

[System.Serializable]
public class ColorOnWall : MonoBehaviour {

	
	// Use this for initialization
	public virtual void Start () {
		(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = (Camera.main.GetComponent(typeof(ColorMainGenerate)) as ColorMainGenerate).CurColorWall;
		// Only this component is removed after one second, and the tint stays.
		Destroy (this, 1);
	}

	public virtual void Main() {}
}
