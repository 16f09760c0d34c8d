/*
 * A propeller prop that starts its propeller sound and drop sound in Start. On head contact it
 * leaves the prop list, loses its collider, plays "die" and requests destruction with zero delay.
 * It then starts the countdown panel's HP lock at the head position and spawns _eyeRs at its own
 * position.
 */
using UnityEngine;

using CALNELIA.Audio;

public class Prop21 : PropBase<Prop21>
{
    public Transform _eyeRs;

    private AudioDatas _audioData;

    void Start()
    {
        _audioData = ManageTemplate<AudioDatas>.Instance;
        // Both mAudio objects are created without keeping a reference, so this class cannot stop
        // the propeller sound later.
        new mAudio(this.gameObject, true, _audioData.Propeller).Play();
        new mAudio(this.gameObject, false, _audioData.PropDrop).Play();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger")
        {
            CameraShake();
            DeleteInList(this.gameObject);
            DestroyCollider(this.gameObject.GetComponent<CircleCollider2D>());
            this.gameObject.GetComponent<Animator>().SetTrigger("die");

            Event_Destroy(0f);
            ControllerSingleton<CountdownPanel>.Instance.mHPLockStart(other.transform.position);
            Instantiate(_eyeRs, this.transform.position, Quaternion.identity);
        }
    }
}
