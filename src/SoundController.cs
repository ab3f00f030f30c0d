/*
 * Plays music and sound effects. Effects are looked up by type in SoundEffects and played on a
 * free AudioSource from a pool that grows on demand. The OnSound and OnMusic flags gate effects
 * and background music, and the toggle buttons flip them and swap the button sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SoundInfor {
	public Sounds Type;
	public AudioClip SoundClip;
}

public class SoundController : MonoBehaviour {
	public Sprite MusicOn;
	public Sprite MusicOff;

	public Sprite SoundOn;
	public Sprite SoundOff;
    public static SoundController Ins;
	public AudioSource BackgroundSource;
    public AudioSource EffectSource;
    public List<SoundInfor> SoundEffects;
	public List<AudioSource> ListAudioSource;
	public bool OnSound = true;
	public bool OnMusic = true;

    void Awake ()
    {
        Ins = this;
    }

    public void ButtonSoundClick(Image img) {
        OnSound = !OnSound;
        img.sprite = OnSound ? MusicOn : MusicOff;
    }

	public void ButtonMusicClick(Image img) {
		OnMusic = !OnMusic;
		img.sprite = OnMusic ? SoundOn : SoundOff;
		// Music is paused, not stopped, so turning it back on resumes from the same point.
		if (OnMusic) {
			BackgroundSource.Play ();
		} else {
			BackgroundSource.Pause ();
		}
	}

	public void PlayerEffect(Sounds type) {
		if (OnSound) {
			// Only the first entry with a matching type is played. If no entry matches, nothing
			// plays.
			foreach (var s in SoundEffects) {
				if (s.Type == type) {
					var effect = GetAudioSource ();
					effect.clip = s.SoundClip;
					effect.Play ();
					break;
				}
			}
		}
	}

	public AudioSource GetAudioSource() {
		foreach (var a in ListAudioSource) {
			if (!a.isPlaying) {
				return a;
			}
		}
		// When every pooled source is busy, a new one is added and kept. The pool grows but is
		// never shrunk.
		AudioSource aus = gameObject.AddComponent<AudioSource> ();
		ListAudioSource.Add (aus);
		return aus;
	}
}
