/*
 * A singleton that plays the alien's idle, hit and death sounds. Awake renames the object and
 * builds one source per sound on it. Play chooses a source by ID.
 */
using UnityEngine;

public class Prop28_AudioManager : ControllerSingleton<Prop28_AudioManager>
{
    private const int maxNum = 1;
    public enum ID { Idle, Hit, Die }

    private CALNELIA.Audio.AudioDatas _data;
    private CALNELIA.Audio.mAudio _idle, _hit, _die;
    
    void Awake()
    {
        name = "_AlienManagment_";
        _data = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
         // Idle and hit use the first two Alien clips; death shares the general prop-death clip.
         _idle= new CALNELIA.Audio.mAudio(gameObject, false, _data.Alien[0]);
         _hit = new CALNELIA.Audio.mAudio(gameObject, false, _data.Alien[1]);
         _die = new CALNELIA.Audio.mAudio(gameObject, false, _data.PropDie);
    }

    public void Play(ID id)
    {
        switch (id)
        {
            // Default covers Idle and any value outside the enum.
            default:
                 _idle.Play();
                break;
            case ID.Hit:
                 _hit.Play();
                break;
            case ID.Die:
                 _die.Play();
                break;
        }
    }
}
