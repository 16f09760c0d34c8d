/*
 * Extension methods for IAudioSimple that forward play, stop and clip changes to its source. Each
 * one does nothing while AudioGlobal.IsPlaySound is false.
 */
namespace CALNELIA.Audio
{
    using UnityEngine;

    public static class Extend_ISoundSimple
    {
        public static void Play(this CALNELIA.Audio.IAudioSimple iss)
        {
            if (!AudioGlobal.IsPlaySound)
                return;

            iss.source.Play();
        }

        public static void Stop(this CALNELIA.Audio.IAudioSimple iss)
        {
            if (!AudioGlobal.IsPlaySound)
                return;

            iss.source.Stop();
        }

        /// <summary>
        /// While sound is off, the clip change is dropped as well, so the source keeps its old clip
        /// when sound is turned back on.
        /// </summary>
        public static void SwitchClip(this CALNELIA.Audio.IAudioSimple iss, AudioClip clip)
        {
            if (!AudioGlobal.IsPlaySound)
                return;

            iss.source.clip = clip;
        }
    }
}
