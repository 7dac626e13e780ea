/*
 * Holds a sprite array set in the inspector, with no logic of its own.
 */
using UnityEngine;
[System.Serializable]
public class Texture_bank : MonoBehaviour {

	public Sprite[] sprites;
	public virtual void Main() {}
}
