/*
 * Pulses the object's scale up and down around its starting x scale, within a band of size
 * percent, at speed units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class ScaleZButton : MonoBehaviour
{
	// Mono

	public float size;
	public float speed;

	private float xs;
	private float timer;

	private int side;

	public virtual void  Awake ()
	{
		xs = transform.localScale.x;
		
		// Zero counts as unset, so the defaults are 5% and 0.2. Example: an x scale of 1 pulses
		// between 0.95 and 1.05, and each sweep takes about half a second.
		if (size == 0)size = 5;
		if (speed == 0)speed = 0.2f;
		
		size = size / 100;
	}


	public virtual void  Update ()
	{
		float s = transform.localScale.x;
		timer += Time.deltaTime;
		
		
		// Side 0 grows and 1 shrinks; above the band it shrinks and below the band it grows.
		if (s > xs * (1+size)) side = 1;
		
		if (s < xs * (1-size)) side = 0;
		
		
		if (side == 0)
			transform.localScale = new Vector3(s + (Time.deltaTime * speed), s + (Time.deltaTime * speed), s + (Time.deltaTime * speed));
		else
			transform.localScale = new Vector3(s - (Time.deltaTime * speed), s - (Time.deltaTime * speed), s - (Time.deltaTime * speed));
		
		
	}

	// Common

	public virtual void  Main ()
	{
	}
}
