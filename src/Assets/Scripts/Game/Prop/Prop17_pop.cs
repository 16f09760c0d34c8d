/*
 * A collectible taken on head contact. It shows popup score text, passes _increaseScore and
 * _increaseGoldNumber to SetScore, and adds _increaseBody segments. It then leaves the prop list,
 * loses its circle collider and plays the "state" animation. A gold particle effect is spawned and
 * destroyed after 2 seconds.
 */
using UnityEngine;

using CALNELIA.Audio;

public class Prop17_pop : PropBase<Prop17_pop>
{
    public int _increaseGoldNumber = 30;
    public int _increaseScore = 1;
    public int _increaseBody = 1;

    private GameObject _dEffect;

    private Vector2 _newPos;

    //sound
    private AudioGameManager _audioMng;
    private AudioDatas _audioData;
    private mAudio _audio_drip;

    void Awake()
    {
        _dEffect = Resources.Load("Prefabs/Props/ParticleGold") as GameObject;
        // The position is captured at Awake, so the popup appears where the object started even if
        // it has moved since.
        _newPos = this.transform.position;

        _audioMng = ControllerSingleton<AudioGameManager>.Instance;
        _audioData = ManageTemplate<AudioDatas>.Instance;
        _audio_drip = new mAudio(_audioMng.gameObject, false, _audioData.DripBomb);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger")
        {
            PopupScore(_newPos, _increaseGoldNumber);//加分跳字效果
            SetScore(_increaseScore, _increaseGoldNumber);
            AddSnakeBody(_increaseBody);

            DeleteInList(this.gameObject);//删除物体
            DestroyCollider(this.gameObject.GetComponent<CircleCollider2D>());
            this.gameObject.GetComponent<Animator>().SetTrigger("state");
            Destroy(Instantiate(_dEffect, this.transform.position, Quaternion.identity), 2f);//产生击破特效

            // The drip sound is attached to the audio manager's GameObject and registered there,
            // not on this prop.
            _audio_drip.Play();
            _audioMng.AddAudioList(_audio_drip);
        }
    }
}
