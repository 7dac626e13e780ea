using System;
using UnityEngine;

[Serializable]
public class music_plays : MonoBehaviour
{
	// Mono

	public AudioClip[] otherClip;

	private AudioSource audioSource;

	private int cl;

	public virtual void  Start ()
	{
		// The player persists across scene loads so music continues between levels.
		DontDestroyOnLoad(gameObject);
		
		audioSource = GetComponent<AudioSource>();
	}

	public virtual void  Update ()
	{
		//play me when im not playing - for ads and MENU
		if ( ! audioSource.isPlaying)
		{
			cl ++;
			// Cycles through five clips, 0 to 4, starting at index 1; otherClip needs at least
			// five entries.
			if (cl > 4)
				cl = 0;
			
			//play!
			audioSource.clip = otherClip[cl];
			audioSource.Play();
		}
	}

	// Common

	public virtual void  Main ()
	{
	}
}
