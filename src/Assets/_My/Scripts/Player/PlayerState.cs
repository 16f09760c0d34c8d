/*
 * Tracks the player's health and runs the death sequence. mHP's setter adds its value instead of
 * replacing it, caps health at 1 and refreshes the HP display. Until death, each mUpdate checks
 * for health at or below 0. When it finds it, it pauses movement and prop spawning, shakes the
 * camera, scatters the snake, switches the main loop to EndGame and plays the death sound once.
 */
using UnityEngine;

public class PlayerState : ManageTemplate<PlayerState>
{
    bool _isDead;
    float _hp;

    AudioGameManager _audioMng;
    CALNELIA.Audio.AudioDatas _audioData;
    CALNELIA.Audio.mAudio _audio;

    public bool mIsDead {
        get {
            return _isDead;
        }
    }

    public float mHP
    {
        get {
            return _hp;
        }
        set {
            // Positive values flag a gain to ScoreManage and others a loss; there is no lower
            // clamp, so health can drop below 0.
            ManageTemplate<ScoreManage>.Instance.mIsAddorSub = value > 0 ? true : false;
            _hp += value;
            _hp = _hp > 1 ? 1 : _hp;
            ManageTemplate<ScoreManage>.Instance.mSetHPUI(_hp);
        }
    }

    public void mAwake()
    {
        _isDead = false;
        _hp = 1f;

        _audioMng = ControllerSingleton<AudioGameManager>.Instance;
        _audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        _audio = new CALNELIA.Audio.mAudio(_audioMng.gameObject, false, _audioData.HeroDeath, false);
    }

	public void mUpdate () {
        if (_isDead)
            return;

        mPlayDead();
    }

    public void mPlayDead()
    {
		if (_hp <= 0)
        {
            ManageTemplate<PlayerManage>.Instance.mPause = true;
			ManageTemplate<PropGenerator>.Instance.mPause = true;
			ManageTemplate<CameraShakeManage>.Instance.mShakingForDie();
			ManageTemplate<PlayerDeath>.Instance.AddForceForSnake();
			ManageTemplate<GameMainLoop>.Instance.mMainSceneState = GameMainLoop.MainSceneState.EndGame;

            _isDead = true;
            _audio.Play();
            _audioMng.AddAudioList(_audio);
        }
    }

    /// <summary>
    /// 方便死亡以后直接跳转确定按钮
    /// </summary>
    public void mHpToZero()
    {
        ManageTemplate<ScoreManage>.Instance.mSetHPUI(0);
        // Writing _hp directly skips the setter, so the next mUpdate sees 0 and runs the death
        // sequence.
        _hp = 0;
    }
}
