/*
 * Wraps one AudioSource that each constructor adds to the given GameObject and routes to the mixer
 * group loaded from Resources. For sound effects, where isBGMusic is false, Play, Stop, SetVolume,
 * SetClip, Pause and SetPitch do nothing while AudioGlobal.IsPlaySound is false. Background music
 * instances act regardless of that switch. Mute, IsPlay and SetMaster never check the switch. Each
 * new instance adds another AudioSource component, so callers that create many of them leave many
 * components on the object.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace CALNELIA.Audio
{
    public class mAudio
    {
        private AudioMixerGroup _master;
        private AudioSource _source;
        private ITime _time;
        /// <summary>
        /// When true, the instance is exempt from the sound effect switch.
        /// </summary>
        private bool _isBGMusic;

        /// <summary>
        /// Takes the clip and loop setting from data. Unlike the other constructor, playOnAwake is
        /// set to true here.
        /// </summary>
        public mAudio(GameObject ob, SAudioData data,bool isBGMusic = false)
        {
            // If no group exists at this path, Resources.Load returns null and the source outputs
            // without a mixer group.
            _master = Resources.Load<AudioMixerGroup>("AudioMixer/MainSoundMaster");
            
            _source = ob.AddComponent<AudioSource>();
            _source.clip = data.clip;
            _source.loop = data.isLoop;
            _source.playOnAwake = true;

            _isBGMusic = isBGMusic;
            _source.outputAudioMixerGroup = _master;
        }

        public mAudio(GameObject ob,bool IsLoop,AudioClip defaultClip = null,bool isBGMusic = false)
        {
            _master = Resources.Load<AudioMixerGroup>("AudioMixer/MainSoundMaster");
            _source = ob.AddComponent<AudioSource>();
            _source.clip = defaultClip;
            _source.loop = IsLoop;
            _source.playOnAwake = false;

            _isBGMusic = isBGMusic;
            _source.outputAudioMixerGroup = _master; ;
        }

        public AudioSource source{
            get { return _source; }
        }

        public void Play()
        {
            // For example, with sound off, a sound effect instance returns here while
            // MusicManager's background instance plays.
            if (!AudioGlobal.IsPlaySound && !this._isBGMusic)
                return;

            _source.Play();
        }

        public void Stop()
        {
            if (!AudioGlobal.IsPlaySound && !this._isBGMusic)
                return;

            _source.Stop();
        }

        /// <summary>
        /// Not gated, so MusicManager.SoundSwitch can mute music regardless of the sound effect
        /// switch.
        /// </summary>
        public void Mute(bool isMute)
        {
            _source.mute = isMute;
        }

        public void SetVolume(float volume)
        {
            if (!AudioGlobal.IsPlaySound && !this._isBGMusic)
                return;

            _source.volume = volume;
        }

        public void SetClip(AudioClip clip)
        {
            if (!AudioGlobal.IsPlaySound && !this._isBGMusic)
                return;

            _source.clip = clip;
        }

        /// <summary>
        /// The default pauses; false resumes from where the source stopped.
        /// </summary>
        public void Pause(bool isPause = true)
        {
            if (!AudioGlobal.IsPlaySound && !this._isBGMusic)
                return;

            if (isPause) _source.Pause();
            else _source.UnPause();
        }

        public void SetPitch(float pitch)
        {
            if (!AudioGlobal.IsPlaySound && !this._isBGMusic)
                return;

            _source.pitch = pitch;
        }

        /// <summary>
        /// Unity reports a paused source as not playing, so AudioGameManager would destroy a paused
        /// entry.
        /// </summary>
        public bool IsPlay()
        {
            return _source.isPlaying;
        }

        public void SetMaster(AudioMixerGroup master)
        {
            _source.outputAudioMixerGroup = master;
        }

        public void SetMaster()
        {
        }
    }
}
