/*
 * Plays one weapon's shot and a timed reload through one AudioSource, which Awake adds and sets
 * not to loop. ClipSound chains Invoke calls: clipout after 0.3 s, clipin 2 s later, then boltpull
 * 1.2 s after that. The reload ends 3.5 s after the call.
 */
using UnityEngine;

public class P90SoundController : MonoBehaviour 
{
	public AudioClip Shoot;
	private AudioSource p90Audio;
	
	public AudioClip clipin;
	public AudioClip clipout;
	public AudioClip boltpull;

	// Use this for initialization
	void Awake () 
	{
		p90Audio = gameObject.AddComponent("AudioSource") as AudioSource;
        p90Audio.loop = false; 
        p90Audio.playOnAwake = false; //分配一个AudioClip      
        p90Audio.clip = Shoot;     
        p90Audio.volume = 1; 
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
		p90Audio.clip = Shoot;
        p90Audio.Play();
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
		
		p90Audio.clip = clipout;
        p90Audio.Play();
		Invoke("ClipInSound", 2f);
	}
	
	public void ClipInSound()
	{
		if(!GameData.isSound)
			return;
		
		p90Audio.clip = clipin;
        p90Audio.Play();
		Invoke("BoltpullSound", 1.2f);
	}
	
	public void BoltpullSound()
	{
		if(!GameData.isSound)
			return;
		
		p90Audio.clip = boltpull;
        p90Audio.Play();
	}
}
