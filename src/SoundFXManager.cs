/*
 * Owns the game's three audio sources. Start applies the saved sound setting by muting or unmuting
 * all of them, then starts the theme 0.2 s later. Other scripts reach it through the static
 * instance to play tap sounds.
 */
using UnityEngine;

public class SoundFXManager : MonoBehaviour {
	
	public AudioSource btnTapSound;
	
	public AudioSource plantSound;
	
	public AudioSource themeMusic;

	internal static SoundFXManager instance;
	
	void Awake()
	{
		instance = this;
	}
		
	// Use this for initialization
	void Start () {
		if(Game.isSoundON)
		{
			SoundON();
		}
		else{
			SoundOFF();
		}
		Invoke("StartThemeMusic",0.2f);
	}
	
	void StartThemeMusic()
	{
		themeMusic.Play();
	}
	
	internal void SoundOFF()
	{
		btnTapSound.mute = true;
		plantSound.mute = true;
		themeMusic.mute = true;
	}
	
	internal void SoundON()
	{
		btnTapSound.mute = false;
		plantSound.mute = false;
		themeMusic.mute = false;
	}

	internal void PlayBtnTapSound()
	{
		btnTapSound.Play();
	}
	
	internal void PlayPlantTapSound()
	{
		plantSound.Play();
	}
	
	
}
