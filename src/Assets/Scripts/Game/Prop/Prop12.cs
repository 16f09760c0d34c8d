/*
 * A cup prop. In Awake it spawns its effect just below itself. On player head contact it awards
 * gold, score and a body segment, leaves the list, loses its collider, and plays Die.
 * Event_PlayEffect sets the effect's Do trigger.
 */
using UnityEngine;

public class Prop12 : PropBase<Prop12> {
    public GameObject _effect;

	public int _increaseGoldNumber = 400;
	public int _increaseScore = 1;
	public int _increaseBody = 1;

    private AudioGameManager _audioMng;
    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio _audio_start;
    private CALNELIA.Audio.mAudio _audio_end;

	void Awake () {
        // The prefab reference is replaced by the spawned instance, so Event_PlayEffect acts on
        // that copy. The effect sits 0.1 units below the prop.
        this._effect = Instantiate(this._effect, transform.position + new Vector3(0f, -0.1f, 0f), Quaternion.identity);
        this._effect.GetComponent<EffectsBase>().SetScale(3f);

        this._audioMng = ControllerSingleton<AudioGameManager>.Instance;
        this._audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        // The start sound lives on this object, while the end sound is on the audio manager's
        // object and is registered there after it plays.
        this._audio_start = new CALNELIA.Audio.mAudio(this.gameObject, false, this._audioData.Cup[0], false);
        this._audio_end = new CALNELIA.Audio.mAudio(this._audioMng.gameObject, false, this._audioData.Cup[1], false);

        this._audio_start.Play();
	}

	protected virtual void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "PlayerHeadTrigger") {
			this.CameraShake();
			this.PopupScore(transform.position, this._increaseGoldNumber);
			this.SetScore(this._increaseScore, this._increaseGoldNumber);
			this.AddSnakeBody(this._increaseBody);
            this.DeleteInList(gameObject);
            this.DestroyCollider<PolygonCollider2D>(gameObject.GetComponent<PolygonCollider2D>());
            gameObject.GetComponent<Animator>().SetTrigger("Die");

            this._audio_end.Play();
            this._audioMng.AddAudioList(this._audio_end);
		}
	}

    public void Event_PlayEffect() {
        this._effect.GetComponent<Animator>().SetTrigger("Do");
    }
}
