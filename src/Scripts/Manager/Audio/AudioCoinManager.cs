/*
 * Plays the coin sounds. Drop plays the prop-drop clip, and Play picks one of four end sounds by
 * index.
 */
using UnityEngine;
using CALNELIA.Audio;

public class AudioCoinManager 
    : ControllerSingleton<AudioCoinManager>
{  
    AudioDatas _data;
    mAudio _drop;
    mAudio[] _die;

    private void Awake()
    {
        name = "_Audio_CoinMng_";

        _data = AudioDatas.Instance;
        _drop = new mAudio(this.gameObject, false, _data.PropDrop);
        _die = new mAudio[]
        {
            new mAudio(this.gameObject,false,_data.Coin[0]),
            new mAudio(this.gameObject,false,_data.Coin[1]),
            new mAudio(this.gameObject,false,_data.DripBomb),
            new mAudio(this.gameObject,false,_data.Wrapper)
        };

    }

    public void Drop()
    {
        _drop.Play();
    }

    /// <summary>
    /// 0 and 1 are the two coin clips, 2 is the drip bomb and 3 is the wrapper. Indices outside
    /// 0..3 throw.
    /// </summary>
    public void Play(int index)
    {
        _die[index].Play();
    }
}
