using System;
using UnityEngine;

/// <summary>
/// The one sound player, kept across scenes: the music and the named effects, with their volumes
/// kept in PlayerPrefs.
/// </summary>
public class AudioAssistant : MonoBehaviour {
	public static AudioAssistant main;

	public AudioClip musicClip;
	public AudioClip[] sounds;

	public float musicVolume = 1f;
	public float sfxVolume = 1f;

	private AudioSource music;
	private AudioSource sfx;

	void Awake () {
		// Every scene holds one; the first stays and the later ones go.
		if (main != null && main != this) {
			Destroy (gameObject);
			return;
		}
		main = this;
		DontDestroyOnLoad (gameObject);

		musicVolume = PlayerPrefs.GetFloat ("MusicVolume", 1f);
		sfxVolume = PlayerPrefs.GetFloat ("SFXVolume", 1f);

		music = gameObject.AddComponent<AudioSource> ();
		music.clip = musicClip;
		music.loop = true;
		music.volume = musicVolume;
		music.Play ();
		sfx = gameObject.AddComponent<AudioSource> ();
	}

	/// <summary>
	/// Plays the named effect; nothing while there is no AudioAssistant.
	/// </summary>
	public static void Shot (string clip) {
		if (main != null) {
			AudioClip sound = Array.Find (main.sounds, s => s.name == clip);
			if (sound != null) {
				main.sfx.PlayOneShot (sound, main.sfxVolume);
			}
		}
	}

	public void ChangeMusicVolume (float volume) {
		musicVolume = volume;
		music.volume = volume;
		PlayerPrefs.SetFloat ("MusicVolume", volume);
	}

	public void ChangeSFXVolume (float volume) {
		sfxVolume = volume;
		PlayerPrefs.SetFloat ("SFXVolume", volume);
	}
}
