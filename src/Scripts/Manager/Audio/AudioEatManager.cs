/*
 * Plays the prop drop and die sounds, and rotates Eat through three sources so that back-to-back
 * eats can overlap. Every source is created in Awake on this GameObject.
 */
using UnityEngine;
using CALNELIA.Audio;

public class AudioEatManager 
    : ControllerSingleton<AudioEatManager>
{
    public enum ID
    {
        Drop,
        Die,
        Eat
    }

    /// <summary>
    /// Index of the next eat source to play, kept in the range 0..2.
    /// </summary>
    int _count;
    AudioDatas _data;
    mAudio _drop;
    mAudio _die;
    mAudio[] _eat;

    private void Awake()
    {
        _count = 0;
        _data = AudioDatas.Instance;
        _drop = new mAudio(this.gameObject, false, _data.PropDrop);
        _die = new mAudio(this.gameObject, false, _data.PropDie);
        _eat = new mAudio[]
        {
            new mAudio(this.gameObject,false,_data.Eat[0]),
            new mAudio(this.gameObject,false,_data.Eat[1]),
            new mAudio(this.gameObject,false,_data.Eat[2])
        };
    }

    public void Play(ID id)
    {
        switch (id)
        {
            case ID.Drop:
                _drop.Play();
                break;
            case ID.Die:
                _die.Play();
                break;
            // ID.Eat, and any other value, lands here.
            default:
                _eat[_count++].Play();
                
                // With _count at 2, source 2 plays, the count becomes 3 and is reset to 0.
                if (_count > 2)
                    _count = 0;
                break;
        }
    }
}
