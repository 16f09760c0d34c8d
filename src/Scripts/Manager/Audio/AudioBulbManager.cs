/*
 * Plays the bubble and bulb sound effects, chosen by ID. Awake builds every AudioSource on this
 * GameObject from clips in AudioDatas. Five IDs map to single sources. Drop and Hit each rotate
 * through a ring of eight sources, so rapid repeats overlap instead of restarting one source.
 */
using UnityEngine;
using CALNELIA.Audio;

public class AudioBulbManager 
    : ControllerSingleton<AudioBulbManager>
{
    public enum ID
    {
        Drop,
        Hit,
        BaseDrop,
        BaseDie,
        Coin,
        Bomb,
        Error,
    }

    private AudioDatas data;
    private mAudio drop;
    private mAudio die;
    private mAudio coin;
    private mAudio bomb;
    private mAudio error;

    /// <summary>
    /// Ring of eight sources for ID.Drop; bubbleCount is the next index to use.
    /// </summary>
    private mAudio[] bubbles;
    /// <summary>
    /// Ring of eight sources for ID.Hit; bulbCount is the next index to use.
    /// </summary>
    private mAudio[] bulb;
    private int bubbleCount;
    private int bulbCount;

    private void Awake()
    {
        name = "_Audio_BulbMng_";

        data = AudioDatas.Instance;
        error = new mAudio(this.gameObject, false, data.Error);
        bomb = new mAudio(this.gameObject, false, data.BulbBomb);
        coin = new mAudio(this.gameObject, false, data.Coin[0]);
        drop = new mAudio(this.gameObject, false, data.PropDrop);
        die = new mAudio(this.gameObject, false, data.PropDie);

        // Needs data.Bubbles and data.Bulbs to hold at least 8 clips each, or the loop throws.
        bubbles = new mAudio[8];
        bulb = new mAudio[8];
        for(int i = 0;i<8;i++)
        {
            bubbles[i] = new mAudio(this.gameObject, false, data.Bubbles[i]);
            bulb[i] = new mAudio(this.gameObject, false, data.Bulbs[i]);
        }

        bubbleCount = bulbCount = 0;
    }
    
    public void Play(ID id)
    {
        switch (id)
        {
            case ID.Error:
                error.Play();
                break;
            case ID.Coin:
                coin.Play();
                break;
            case ID.Bomb:
                bomb.Play();
                break;
            case ID.BaseDrop:
                drop.Play();
                break;
            case ID.BaseDie:
                die.Play();
                break;

            // Round robin: with bubbleCount at 7, index 7 plays, the count becomes 8 and wraps to
            // 0.
            case ID.Drop:
                bubbles[bubbleCount++].Play();
                if (bubbleCount >= 8)
                    bubbleCount = 0;
                break;
            case ID.Hit:
            // Any ID not listed above also falls into the bulb ring.
            default:
                bulb[bulbCount++].Play();
                if (bulbCount >= 8)
                    bulbCount = 0;
                break;
        }
    }

    /// <summary>
    /// Makes both rings start again from their first source.
    /// </summary>
    public void Reset()
    {
        bubbleCount = bulbCount = 0;
    }
}
