/*
 * Plays the Chuzzle sounds from an array indexed by the numeric ID value. Awake fills that array,
 * and the array order must match the enum. The Move source loops, so Play starts or stops it
 * through a flag. Die, and any unlisted value, goes to the default case.
 */
using UnityEngine;
using CALNELIA.Audio;

public class AudioChuzzleManager 
    : ControllerSingleton<AudioChuzzleManager>
{
    public enum ID
    {
        Die,
        Drop,
        Move,
        BigDrop,
        BigHit,
    }

    AudioDatas _data;
    mAudio[] _audio;
           
    private void Awake()
    {
        name = "_Audio_ChuzzleMng_";

        _data = AudioDatas.Instance;
        // The order matters: Die 0, Drop 1, Move 2 (the looping source), BigDrop 3, BigHit 4 match
        // the enum, and Play indexes by (int)id.
        _audio = new mAudio[]
        {
            new mAudio(this.gameObject,false,_data.Chuzzle[0]),
            new mAudio(this.gameObject,false,_data.Chuzzle[1]),
            new mAudio(this.gameObject,true,_data.Chuzzle[2]),
            new mAudio(this.gameObject,false,_data.PropDrop),
            new mAudio(this.gameObject,false,_data.BubbleMulti)
        };
    }

    /// <summary>
    /// _isMove matters only for ID.Move. Passing false stops the looping move sound instead of
    /// starting it.
    /// </summary>
    public void Play(ID id,bool _isMove = true)
    {
        switch (id)
        {
            default:_audio[(int)ID.Die].Play();
                break;
            case ID.Drop:
                _audio[(int)ID.Drop].Play();
                break;
            case ID.Move:
                if (_isMove)
                    _audio[(int)ID.Move].Play();
                else
                    _audio[(int)ID.Move].Stop();
                break;
            case ID.BigDrop:
                _audio[(int)ID.BigDrop].Play();
                break;
            case ID.BigHit:
                _audio[(int)ID.BigHit].Play();
                break;
        }
    }
}
