/*
 * Plays named sound effects through the required AudioSource, with its volume set once in Awake
 * from StartVolume. Most effects use PlayOneShot, so they layer over whatever is already playing.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour {
	
	public AudioClip LaserFX;
	public AudioClip SelectFX;
	public AudioClip CreationFX;
	public AudioClip DeathFX;
	public AudioClip NoFX;	
	public AudioClip LoadFX;
	
	public float StartVolume = 0.5f;

	public virtual void Awake () 
	{
		audio.volume = StartVolume;
	}
	
	public virtual void PlayLaserFX () 
	{
		audio.PlayOneShot(LaserFX);
	}
	
	public virtual void PlaySelectFX ()
	{
		audio.PlayOneShot(SelectFX);
	}
	
	public virtual void PlayCreationFX ()
	{
		audio.PlayOneShot(CreationFX);
	}
	
	public virtual void PlayDeathFX ()
	{
		// Unlike the other effects, this stops the source, makes DeathFX its clip, and plays it
		// from the beginning.
		if(audio.isPlaying == true)
		{
			audio.Stop();
			audio.clip = DeathFX;
			audio.Play();
		}
		else
		{
			audio.Stop();
			audio.clip = DeathFX;
			audio.Play();
		}
	}

	public virtual void PlayNoFX ()
	{
		audio.PlayOneShot(NoFX);
	}
	public virtual void PlayLoadedFX ()
	{
		audio.PlayOneShot(LoadFX);
	}
}
