/*
 * Applies and persists the mute setting: save_sounds is 1 for muted, and each state sets the
 * mixer's exposed "sounds" parameter, stores the flag and swaps MuteSoundIcon's sprite. Awake
 * restores the saved state; MuteSound toggles it.
 */
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioMixer sounds_manager;
	public int save_sounds;
	public GameObject MuteSoundIcon;
	public Sprite MuteSoundSprite;
	public Sprite UnmuteSoundSprite;

	private void Awake()
	{
		// An unset key reads as 0, so a first run starts unmuted.
		this.save_sounds = PlayerPrefs.GetInt("save_sounds");
		Debug.Log(this.save_sounds);
		if (this.save_sounds == 1)
		{
			this.MuteSound();
		}
		else
		{
			this.UnMuteSound();
		}
	}

	public void MuteSound()
	{
		// Muting sets "sounds" to -80 where unmuting sets it to 0.
		this.sounds_manager.SetFloat("sounds", -80f);
		PlayerPrefs.SetInt("save_sounds", 1);
		this.MuteSoundIcon.GetComponent<Image>().sprite = this.MuteSoundSprite;
		Debug.Log("what");
	}

	public void UnMuteSound()
	{
		this.sounds_manager.SetFloat("sounds", 0f);
		PlayerPrefs.SetInt("save_sounds", 0);
		this.MuteSoundIcon.GetComponent<Image>().sprite = this.UnmuteSoundSprite;
		Debug.Log("nooo");
	}
}
