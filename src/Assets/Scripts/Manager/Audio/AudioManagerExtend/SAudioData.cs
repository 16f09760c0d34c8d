/*
 * Groups a clip with its play delay and loop flag; serializable for the Inspector.
 */
using UnityEngine;

namespace CALNELIA.Audio {
    [System.Serializable]
    public struct SAudioData {

        public AudioClip clip;

        public float delayTime;

        public bool isLoop;
    }

}
