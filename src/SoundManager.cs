using UnityEngine;
using System.Collections;

/// <summary>
/// Music and effects, kept over scenes like GameManager.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

	public AudioSource BackGroundSource, effectSource, timerSource, machineGunSource;
	public AudioClip[] backGroundClips;
	public AudioClip blastClip, buttonClip, airForceClip, timerClip, levelWinClip, levelFailedClip, impactClip;

	void Awake () {
		if (GameManager.keptOver(this, instance))
			instance = this;
	}

	void play(AudioSource source, AudioClip clip, bool loop) {
		source.clip = clip;
		source.loop = loop;
		source.Play();
	}

	public void startBackGoundMusic(int index) {
		play(BackGroundSource, backGroundClips[index], true);
	}

	public void playBlastSound() {
		effectSource.PlayOneShot(blastClip);
	}

	public void playButtonClick() {
		effectSource.PlayOneShot(buttonClip);
	}

	public void playAirForceMusic() {
		effectSource.PlayOneShot(airForceClip);
	}

	// Called every frame of the last 10 s, so a tick still playing is not restarted.
	public void playTimmer() {
		if (!timerSource.isPlaying)
			play(timerSource, timerClip, false);
	}

	public void playLevelWinMusic() {
		play(BackGroundSource, levelWinClip, false);
	}

	public void playLevelFailedMusic() {
		play(BackGroundSource, levelFailedClip, false);
	}

	public void stopMachineGun() {
		machineGunSource.Stop();
	}

	public IEnumerator playImpactSound(float delay) {
		yield return new WaitForSeconds(delay);
		effectSource.PlayOneShot(impactClip);
	}
}
