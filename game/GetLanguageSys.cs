/*
 * Drifts the object along local up at 3 units per second, reversed when its x scale is positive,
 * and destroys it after 4 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class GetLanguageSys : MonoBehaviour
{
	// Mono

	private float side;

	public virtual void  Start ()
	{
		side = 3;
		
		if (transform.localScale.x > 0)
			side = -3;
		
		Destroy(gameObject, 4);
	}

	public virtual void  Update ()
	{
		transform.Translate(Vector3.up * Time.deltaTime * side);
	}

	// Common

	public virtual void  Main ()
	{
	}
}
