/*
 * Declares an interface for types that expose an AudioSource.
 */
using UnityEngine;

namespace CALNELIA.Audio {
    public interface IAudioSimple {
        AudioSource source { get; }
    }
}
