/*
 * Plays the game's sound effects and background music from one component. Awake attaches a
 * separate AudioSource to this GameObject for each clip, each with its own loop flag and volume,
 * and playMusic maps an integer code to one of those sources. Other scripts find this component on
 * a camera object and call playMusic, playButtonClickSound and stopWalkingSound. Playback is gated
 * by the shared StaticVariables.soundsEnabled flag, and the gait sounds also by its animation
 * flags.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {

        /// <summary>
        /// Assigned in the Inspector; Awake wraps each one in its own source, so an unassigned clip
        /// still gets a source with no clip.
        /// </summary>
        public AudioClip backLegClip;
	    public AudioClip breathingClip;
        public AudioClip bgMusic;
        public AudioClip horseStandClip;
        public AudioClip SniffClip;
        public AudioClip  kickGroundClip;
        public AudioClip lookAroundClip;
        public AudioClip eatingClip;
        public AudioClip buttonClick;
        public AudioClip trotClip;
        public AudioClip walkClip;
        public AudioClip runClip;
        public AudioClip singleWheenClip;
        public AudioClip crashClip;

        private AudioSource  backLegSource;
        private AudioSource  breathingSource;
        private AudioSource  bgMusicAudioSource;
        private AudioSource  horseStandSource;
        private AudioSource  sniffSource;
        private AudioSource  kickGroundSource;


        private AudioSource lookAroundSource;
     
        private AudioSource  eatingSource;
        private AudioSource buttonClickSource;
        private AudioSource trotClipSource;
        private AudioSource walkSource;
        private AudioSource runSource;
        private AudioSource crashSource;
        private AudioSource singleWheenSource;
  
        void Start()
        {
            // Time.timeScale persists across scene loads, so this restores normal speed in case a
            // previous scene left it at 0.
            Time.timeScale = 1;
        }

        /// <summary>
        /// Each call adds a new AudioSource component rather than reusing one, so calling it again
        /// for the same clip creates a duplicate source.
        /// </summary>
        AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol)
        {
            AudioSource newAudio;
            newAudio = (AudioSource)this.gameObject.AddComponent("AudioSource");
            newAudio.clip = clip;
            newAudio.loop = loop;
            newAudio.playOnAwake = playAwake;
            newAudio.volume = vol;
            return newAudio;
        }

        /// <summary>
        /// Awake runs before Start, so the sources exist before other scripts' Start methods call
        /// playMusic, as the menu listener does with code -1.
        /// </summary>
        void Awake()
        {
            // Only the background music loops; every effect plays once per Play call.
            bgMusicAudioSource = getAudioSource(bgMusic, true , true , 0.5f);
            horseStandSource = getAudioSource(horseStandClip, false, false, 0.2f);
            sniffSource = getAudioSource(SniffClip, false, false, 0.3f);
            kickGroundSource = getAudioSource(kickGroundClip, false, false, 0.3f);
        
            lookAroundSource = getAudioSource(lookAroundClip, false, false, 1.0f);
            eatingSource = getAudioSource(eatingClip, false, false,0.5f);
            trotClipSource = getAudioSource(trotClip, false, false, 0.1f);
            walkSource = getAudioSource(walkClip, false, false, 0.1f);
            crashSource = getAudioSource(crashClip, false, false, 1.0f);
            runSource = getAudioSource(runClip, false, false, 0.1f);
            singleWheenSource = getAudioSource(singleWheenClip, false, false, 0.5f);

               backLegSource = getAudioSource(backLegClip, false, false, 1.0f);
            breathingSource = getAudioSource(breathingClip, false, false, 0.1f);
            buttonClickSource = getAudioSource(buttonClick, false, false,1.0f);
         
        }
        /// <summary>
        /// Codes: 0 stand, 1 sniff, 2 eating, 3 kick ground, 4 look around, -1 music, 5 trot, 6
        /// walk, 7 run, 8 single wheen, 9 crash, 11 back leg, 12 breathing; other codes do nothing.
        /// Play restarts a source that is already playing, while codes guarded by isPlaying leave
        /// it running.
        /// </summary>
        public void playMusic(int animation)
        {
            if (StaticVariables.soundsEnabled)
            {
                if (animation == 0)
                {
                    horseStandSource.Play();
                }
                else if (animation == 1)
                {
                    sniffSource.Play();
                }
                else if (animation == 3)
                {
                    kickGroundSource.Play();
                }
               
                else if (animation == 4)
                {
                    lookAroundSource.Play();
                }
                else if (animation == 2)
                {
                    eatingSource.Play();
                }
                else if (animation == -1)
                {
                    bgMusicAudioSource.Play();
                }
                else if (animation == 5)
                {
                    // Gait sounds may be requested every frame; the isPlaying guard lets the clip
                    // finish first, and none starts while a jump, rear-up or stand animation is
                    // flagged.
                    if (!trotClipSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning)
                    {
                        trotClipSource.Play();
                    }
                }
                else if (animation == 6)
                {
                    if (!walkSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning)
                    {
                        walkSource.Play();
                    }
                }
                else if (animation == 7)
                {
                    if (!runSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning)
                    {
                        runSource.Play();
                    }
                }
                else if (animation == 8)
                {
                    singleWheenSource.Play();
                }
                else if (animation == 9)
                {
                    if (!crashSource.isPlaying)
                    {
                        crashSource.Play();
                    }
                }
                else if (animation == 11)
                {
                    backLegSource.Play();
                }
                else if (animation == 12)
                {
                    if (!breathingSource.isPlaying)
                    {
                        breathingSource.Play();
                    }
                }
            }
            else
            {
                // With sounds disabled only -2 has an effect, stopping the music; with sounds
                // enabled -2 matches no branch.
                if (animation == -2)
                {
                    bgMusicAudioSource.Stop();
                }
            }
        }

        public void playButtonClickSound()
        {
            if(StaticVariables.soundsEnabled)
            {
                buttonClickSource.Play();
            }
        }

        /// <summary>
        /// Not gated by soundsEnabled; stopping a source that is not playing has no effect.
        /// </summary>
        public void stopWalkingSound()
        {
          
            trotClipSource.Stop();
            walkSource.Stop();
            runSource.Stop();
        }
}
