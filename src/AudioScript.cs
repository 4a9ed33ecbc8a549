/*
 * Plays the game's sound effects and background music from one object that holds an AudioSource
 * per clip. Awake builds every source through getAudioSource, and callers pick a sound in
 * playMusic by an integer code. The global StaticVariables.soundsEnabled flag gates playMusic and
 * playButtonClickSound but not stopWalkingSound. Most effects won't restart while they are already
 * playing.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {
    public AudioClip ElementGetClip;
    public AudioClip AttackClip;

	public AudioClip bgMusic,MetalClip,TreeHitClip,CarHitClip,ContainerClip,eatingClip,buttonClick, trotClip,walkClip,runClip,MetalFenceClip,crashClip;
	AudioSource ElementGetSource, AttackSource;

	AudioSource bgMusicAudioSource,MetalSource,TreeHitSource,CarHitSource,ContainerSource,eatingSource,buttonClickSource,trotClipSource,walkSource,runSource,crashSource,MetalFenceSource;

	void Start () {
    }

	/// <summary>
	/// Adds a new AudioSource to this object on every call, so each clip gets its own source and
	/// several effects can sound at once.
	/// </summary>
	AudioSource getAudioSource(AudioClip clip,bool loop,bool playAwake,float vol){
		AudioSource src = gameObject.AddComponent <AudioSource>();
		src.clip = clip;
		src.loop = loop;
		src.playOnAwake = playAwake;
		src.volume = vol; //volume
		return src;
	}

	/// <summary>
	/// Sources are built in Awake rather than Start so they already exist when other scripts call
	/// playMusic from their own Start.
	/// </summary>
	void Awake () {
		bgMusicAudioSource = getAudioSource (bgMusic, true, true, 0.5f);
		MetalSource = getAudioSource (MetalClip, false, false, 1);
		TreeHitSource = getAudioSource (TreeHitClip, false, false, 1);
		CarHitSource = getAudioSource (CarHitClip, false, false, 1);
		ContainerSource = getAudioSource (ContainerClip, false, false, 1);
		eatingSource = getAudioSource (eatingClip, false, false, 0.5f);
		trotClipSource = getAudioSource (trotClip, false, false, 0.1f);
		walkSource = getAudioSource (walkClip, false, false, 0.1f);
		crashSource = getAudioSource (crashClip, false, false, 1);
		runSource = getAudioSource (runClip, false, false, 0.1f);
		MetalFenceSource = getAudioSource (MetalFenceClip, false, false, 1);
        ElementGetSource = getAudioSource(ElementGetClip, false, false, 1);
        AttackSource = getAudioSource(AttackClip, false, false, 1);

        buttonClickSource = getAudioSource (buttonClick, false, false, 1);
	}

	public void playMusic(int sound){
		if (StaticVariables.soundsEnabled) {
			// Codes 0, 1, 3, 4, 8, 9, 11 and 12 play only if their source is silent, so repeated
			// calls while a clip runs don't restart it. Each branch that acts returns at once.
			if (sound == 0 && !MetalSource.isPlaying) {
				MetalSource.Play ();
                return;
            }
			if (sound == 1 && !TreeHitSource.isPlaying){
				TreeHitSource.Play ();
                return;
            }
			if (sound == 3 && !CarHitSource.isPlaying){
				CarHitSource.Play ();
                return;
            }
			if (sound == 4 && !ContainerSource.isPlaying){
				ContainerSource.Play ();
                return;
            }
			// Eating (2) and music (-1) have no isPlaying check, so each call restarts the clip
			// from its beginning.
			if (sound == 2){
				eatingSource.Play ();
                return;
            }
			if (sound == -1){
				bgMusicAudioSource.Play ();
                return;
            }
			// Hoof sounds 5, 6 and 7 also stay silent while a jump, rear-up or stand animation
			// flag is set. They return either way.
			if (sound == 5) {
				if(!trotClipSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning)
					trotClipSource.Play ();
                return;
            }
			if (sound == 6) {
				if(!walkSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp&& !StaticVariables.isStandAnimRunning)
					walkSource.Play ();
                return;
            }
			if (sound == 7) {
				if(!runSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp&& !StaticVariables.isStandAnimRunning)
					runSource.Play ();
                return;
            }
			if (sound == 8 && !MetalFenceSource.isPlaying){
				MetalFenceSource.Play ();
                return;
            }
			if (sound == 9 && !crashSource.isPlaying){
				crashSource.Play ();
                return;
            }
            if (sound == 11 && !ElementGetSource.isPlaying)
            {
                ElementGetSource.Play();
                return;
            }
            if (sound == 12 && !AttackSource.isPlaying)
            {
                AttackSource.Play();
                return;
            }
        } else {
			// Code -2 stops the music only when sounds are disabled. With sounds enabled, -2
			// matches no branch and does nothing.
			if (sound == -2)
				bgMusicAudioSource.Stop ();
		}
	}

	public void playButtonClickSound(){
		if (StaticVariables.soundsEnabled) {
			buttonClickSource.Play ();
		}
	}

	/// <summary>
	/// Stops all three gait sources whatever the sound setting.
	/// </summary>
	public void stopWalkingSound(){
		trotClipSource.Stop ();
		walkSource.Stop ();
		runSource.Stop ();
	}
}
