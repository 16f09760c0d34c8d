/*
 * Plays background music through one mAudio whose source survives the sound effect switch. mStart
 * must run before any other call; AudioMain calls it. SetMusic switches between tracks 0 to 3, so
 * BackgroundMusic needs at least four clips. Tracks 2 and 3 set the _isLock and _isAuto flags.
 * SetToLastMusic uses those flags to return to the track underneath, and only while a game is
 * running.
 */
using UnityEngine;
using CALNELIA.Audio;

public class MusicManager
    :ManageTemplate<MusicManager>
{
    float _defaultVolume;

    bool _isLock;//关卡锁
    bool _isAuto;//自动模式
    bool isGameRun;

    AudioDatas _datas;
    mAudio _audio;

    public void mStart(GameObject ob)
    {
        _defaultVolume = 0.8f;
        _isLock = _isAuto = isGameRun = false;

        _datas = AudioDatas.Instance;
        // Marked as background music, so Play, SetClip and SetPitch still act while sound effects
        // are off.
        _audio = new mAudio(ob, true, _datas.BackgroundMusic[0],true);

        // Mutes the music when the saved preference has music switched off.
        SoundSwitch(!IPrefsManage.Instance.mIsMusic);
        _audio.Play();
    }

    public void SetMusic(int id,bool isLoop = true)
    {
        if(id == 0)
        {
            // Track 0 clears every mode flag.
            _isLock = _isAuto = isGameRun = false;
        }

        if (id == 1)
        {
            isGameRun = true;
        }

        if(id == 2)
        {
            _isLock = true;

            // While the auto track (3) is playing, asking for track 2 only records the lock and
            // leaves the music as it is.
            if (_isAuto)
                return;
        }

        if(id == 3)
        {
            _isAuto = true;
        }

        // The loop setting persists and also applies to later SetToLastMusic calls.
        _audio.source.loop = isLoop;
        _audio.SetClip(_datas.BackgroundMusic[id]);
        _audio.Play();
    }

    public void SetToLastMusic(int currentID)
    {
        // isGameRun is set by SetMusic(1) and cleared by SetMusic(0).
        if (!isGameRun)
            return;

        if(currentID == 3)
        {
            _isAuto = false;
            // For example, if a lock was requested during auto mode, leaving track 3 goes to track
            // 2 rather than 1.
            if (_isLock)
                _audio.SetClip(_datas.BackgroundMusic[2]);
            else
                _audio.SetClip(_datas.BackgroundMusic[1]);
        }

        if(currentID == 2)
        {
            _isLock = false;
            if (_isAuto)
                return;

            _audio.SetClip(_datas.BackgroundMusic[1]);
        }

        // For any other currentID the current clip simply restarts.
        _audio.Play();
    }

    public void SetSoundVolume(float volumePercentage)
    {
        // The volume is 0.8 times the percentage, so 0.5 gives 0.4. Calls are ignored while music
        // is muted.
        if (!AudioGlobal.IsPlayMusic)
            return;

        _audio.SetVolume(_defaultVolume*volumePercentage);
    }

    /// <summary>
    /// Also updates AudioGlobal.IsPlayMusic, which SetSoundVolume checks.
    /// </summary>
    public void SoundSwitch(bool isMute = true)
    {
        _audio.Mute(isMute);
        AudioGlobal.IsPlayMusic = !isMute;
    }

    public void SetPitch(float pitch = 1)
    {
        _audio.SetPitch(pitch);
    }

    public void Pause(bool isPause)
    {
        if (isPause) _audio.Pause();
        else _audio.Pause(false);
    }
}
