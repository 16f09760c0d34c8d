// Stand-in for Unity's audio (AudioClip, AudioSource, AudioMixerGroup), written for this project: nothing is heard,
// every Play is logged in StandIn.Sounds.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get { return 1f; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public bool mute;
        public float volume = 1f;
        public float pitch = 1f;
        public Audio.AudioMixerGroup outputAudioMixerGroup;

        [NonSerialized] bool playing, paused;
        [NonSerialized] double startedAt, pausedAt;

        internal override void StandInAwake() { if (playOnAwake && enabled) Play(); }

        public void Play()
        {
            if (clip == null) return;
            playing = true;
            paused = false;
            startedAt = World.realTime;
            StandIn.Sounds.Add(name + ": " + clip.name);
        }

        public void Stop() { playing = paused = false; }
        public void Pause() { if (isPlaying) { paused = true; pausedAt = World.realTime; } }
        public void UnPause() { if (paused) { paused = false; startedAt += World.realTime - pausedAt; } }

        // True from Play until the clip's length has passed (until Stop for a loop).
        public bool isPlaying
        {
            get { return playing && !paused && clip != null && (loop || World.realTime - startedAt < clip.length); }
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}
