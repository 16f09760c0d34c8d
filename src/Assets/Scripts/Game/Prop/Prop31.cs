/*
 * When hit by the player's head or a prop trigger, spawns the laser gun prefab and plays this
 * prop's "end" animation. It also shakes the camera, leaves the prop list and loses its collider,
 * so it reacts only once.
 */
using UnityEngine;

public class Prop31 : PropBase<Prop31>
{
    public GameObject _laserGun;
    private Animator _ani;
    private CALNELIA.Audio.AudioDatas _audioData;

    private void Start()
    {
        _ani = gameObject.GetComponent<Animator>();

        _audioData = CALNELIA.Audio.AudioDatas.Instance;
        new CALNELIA.Audio.mAudio(gameObject, false, _audioData.PropDrop).Play();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger" || other.tag == "PropTrigger")
        {
            Instantiate(_laserGun);
            _ani.SetTrigger("end");
            CameraShake();
            DeleteInList(gameObject);
            DestroyCollider<CircleCollider2D>(gameObject.GetComponent<CircleCollider2D>());
        }
    }
}
