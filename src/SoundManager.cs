/*
 * Plays one of five clips as a one-shot on its own object's AudioSource, unless the GameManager
 * instance reports sound paused.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager> {

	public AudioClip buttonClickSound;
	public AudioClip failedSound;
	public AudioClip coinSound;
	public AudioClip sparkleSound;
	public AudioClip hintSparkleSound;

	public void PlayButtonClickSound () { Play(buttonClickSound); }
	public void PlayFailedSound () { Play(failedSound); }
	public void PlayCoinSound () { Play(coinSound); }
	public void PlaySparkleSound () { Play(sparkleSound); }
	public void PlayHintSparkleSound () { Play(hintSparkleSound); }

	void Play (AudioClip clip) {
		if (!Singleton<GameManager>.Instance.isSoundPaused)
			GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
