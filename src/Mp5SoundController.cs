/*
 * Plays one weapon's shot and a timed reload through one AudioSource, which Awake adds and sets
 * not to loop. ClipSound starts a chain of Invoke calls: clipout after 0.3 s, clipin 1.4 s later,
 * then boltpull 1.1 s after that. The reload ends 2.8 s after the call.
 */
using UnityEngine;

public class Mp5SoundController : MonoBehaviour 
{
	public AudioClip Shoot;
	private AudioSource mp5Audio;
	
	public AudioClip clipin;
	public AudioClip clipout;
	public AudioClip boltpull;

	// Use this for initialization
	void Awake () 
	{
		mp5Audio = gameObject.AddComponent("AudioSource") as AudioSource;
        mp5Audio.loop = false; 
        mp5Audio.playOnAwake = false; //分配一个AudioClip      
        mp5Audio.clip = Shoot;     
        mp5Audio.volume = 1; 
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void ShootSound()
	{
		if(!GameData.isSound)
			return;
		
		// The source is shared, so a shot during the reload replaces the reload clip that is
		// playing.
		mp5Audio.clip = Shoot;
        mp5Audio.Play();
	}
	
	public void ClipSound()
	{
		Invoke("ClipOutSound", 0.3f);
	}
	
	public void ClipOutSound()
	{
		// Returning here when sound is off also skips scheduling the next step, so the chain
		// stops.
		if(!GameData.isSound)
			return;
		
		mp5Audio.clip = clipout;
        mp5Audio.Play();
		Invoke("ClipInSound", 1.4f);
	}
	
	public void ClipInSound()
	{
		if(!GameData.isSound)
			return;
		
		mp5Audio.clip = clipin;
        mp5Audio.Play();
		Invoke("BoltpullSound", 1.1f);
	}
	
	public void BoltpullSound()
	{
		if(!GameData.isSound)
			return;
		
		mp5Audio.clip = boltpull;
        mp5Audio.Play();
	}
}
