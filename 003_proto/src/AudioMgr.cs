/*
 * Plays background music and sound effects by adding AudioSource components to two child objects
 * made in Awake, one for music and one for effects, and tracks those sources in two lists. Clips
 * are looked up by name in per-kind caches. On a miss, AssetsMgr is asked for the clip, and its
 * callback caches the clip and plays it. Starting new music stops and drops every earlier music
 * source, then fades the new one in through a coroutine and a TweenVolume on the music holder.
 * Update sweeps both lists once a second, so finished sources are cleaned up there rather than
 * where they stop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class AudioMgr : MonoBehaviour {

 
    
    /// <summary>
    /// Set in Awake, so callers need this component to have woken before they use it.
    /// </summary>
    public static AudioMgr Instance { get; private set; }

    /// <summary>
    /// Effect sources on the sound holder; entries may be stopped or destroyed until the Update
    /// sweep removes them.
    /// </summary>
    private readonly List<AudioSource> _mSoundList = new List<AudioSource>();

    /// <summary>
    /// Music sources on the music holder; PlayMusicCallBack stops, destroys and clears earlier
    /// entries before adding its one new source.
    /// </summary>
    private readonly List<AudioSource> _mMusicList = new List<AudioSource>();

    /// <summary>
    /// Static holders created in Awake and parented to this object; every AudioSource made here is
    /// added to one of them.
    /// </summary>
    private static GameObject _mBgMusic;
    private static GameObject _mSound;

    /// <summary>
    /// PlaySound applies this volume and loop flag to each new effect source. PlayEffectSound
    /// overwrites both on every accepted call, so a clip that arrives later by callback plays with
    /// the latest values.
    /// </summary>
    private float _mFSoundVolume = 0.1f;
    private bool _mSoundIsloop;
    /// <summary>
    /// Target music volume: the new source is set to it, FadeInPlay drops it to 0.1 and tweens back
    /// to it.
    /// </summary>
    private float m_fMusicVolume = 0.8f;


    private bool _mIsCanPlayBgMusic = true;
    private bool m_bIsPlaySoundEffect = true;
    private bool _mIsCanPlaySoundEffect = true;

    /// <summary>
    /// Name-matched caches of clips already fetched; each is created empty on its first miss, so
    /// the asset callbacks can append to it.
    /// </summary>
    private List<AudioClip> _audioClipList;
    private List<AudioClip> _musicClipList;

    /// <summary>
    /// Clears the static holders so later play calls see null and return early.
    /// </summary>
    protected void OnDestroy()
    {
        _mBgMusic = null;
        _mSound = null;
    }
	 // Use this for initialization
	protected void Awake () {
        GameObject bg_music = new GameObject("MusicMgr_BgMusic");
        bg_music.transform.parent = transform;
        _mBgMusic = bg_music;

        GameObject sound = new GameObject("MusicMgr_Sound");
        sound.transform.parent = transform;
        _mSound = sound;
        Instance = this;
    }


    protected void Start()
    {
        AudioListener.volume = 1;
    }

    /// <summary>
    /// Real time of the last sweep; it starts at 0, so the first sweep runs once more than a second
    /// has passed since startup.
    /// </summary>
    private float _updateCd;

    protected void Update()
    {
        // Throttles to one sweep per real second; realtimeSinceStartup ignores timeScale, so
        // sweeps go on while the game is paused.
        if (_updateCd + 1.0f < Time.realtimeSinceStartup)
        {
            _updateCd = Time.realtimeSinceStartup;
            int nCount = _mMusicList.Count;
            // Walks backwards so RemoveAt does not shift entries not yet visited. Looping music
            // keeps playing and survives; finished, stopped or destroyed sources (which compare
            // equal to null) are destroyed and dropped.
            for (int i = nCount - 1; i >= 0; i--)
            {
                AudioSource arc = _mMusicList[i];
                if (null == arc || !(arc.isPlaying))
                {
                    if(arc != null) arc.DestroyComponent();
                    _mMusicList.RemoveAt(i);
                }
            }

            int nCount2 = _mSoundList.Count;
            for (int i = nCount2 - 1; i >= 0; i--)
            {
                AudioSource arc = _mSoundList[i];
                if (null == arc || !(arc.isPlaying))
                {
                    if(arc != null) arc.DestroyComponent();
                    _mSoundList.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Needs a non-null target and source and a positive duration. Fading in remembers the source's
    /// volume, zeroes it and tweens the music holder up to that value over fTime; fading out tweens
    /// the holder to 0.
    /// </summary>
    public void FadeSound(GameObject target, AudioSource src, bool isFadeIn, float fTime)
    {
        if (null != target && null != src && fTime > float.Epsilon)
        {

            if (isFadeIn)
            {
                float vol = src.volume;
                src.volume = 0;
                TweenVolume.Begin(_mBgMusic, fTime, vol);
            }
            else
            {
                TweenVolume.Begin(_mBgMusic, fTime, 0);
            }
        }

    }

    /// <summary>
    /// Disabling removes any running TweenVolume from the music holder, then silences, stops and
    /// destroys each music source; the list entries stay until the Update sweep. Enabling only
    /// reopens the gate, and nothing restarts until PlayBgMusic is called again.
    /// </summary>
    public void SetCanPlayBgMusic(bool canPlay)
    {
        _mIsCanPlayBgMusic = canPlay;

        if (!_mIsCanPlayBgMusic)
        {
            //停止播放bgMusic
            if(null != _mBgMusic)
            {
                TweenVolume tv = _mBgMusic.GetComponent<TweenVolume>();
                if (tv)
                {
                    tv.DestroyComponent();
                }
            }
            for (int i = 0; i < _mMusicList.Count; i++)
            {
                AudioSource arc = _mMusicList[i];
                if (null != arc)
                {
                    arc.volume = 0f;
                    StopSound(arc);
                }
            }
        }
    }

    public void PlayBgMusic(string resName)
    {

        if(!_mIsCanPlayBgMusic)
        {
            return;
        }
          
        if (null == _mBgMusic || resName == "none" || resName == string.Empty)
        {
            return;
        }

        Log.I(LogTag.Tag.music, "PlayBGMusic:{0}", resName);
        // A current source whose clip has this name means the track is already on, so it is not
        // restarted.
        if (_mMusicList.Count > 0)
        {
            for (int i = 0; i < _mMusicList.Count; i++)
            {
                AudioSource arc = _mMusicList[i];
                if(null == arc || null == arc.clip)
                {
                    Log.D("MusicMgr/PlayBGMusic src.clip or src is null!!!!!!!");
                    continue;
                }
                if (arc.clip.name == resName)
                {
                    // same Name return
                    return;
                }
            }
        }
        // A cached clip plays at once. On a miss the clip is requested asynchronously, and
        // OnBGmusicCallBack plays it when it arrives.
        if (null != _musicClipList)
        {
            for (int i = 0; i < _musicClipList.Count; i++)
            {
                AudioClip clip = _musicClipList[i];
                if (clip.name == resName)
                {
                    PlayMusicCallBack(clip);
                    Log.D("PlayBGMusic:{0}", resName);
                    return;
                }
            }
        }
        else
        {
            _musicClipList = new List<AudioClip>();
        }
        AssetsMgr.Instance.GetAudioAsset(resName, OnBGmusicCallBack);
    }

    /// <summary>
    /// Plays only the first clip returned; an empty list is reported and a null one ignored.
    /// </summary>
    private void OnBGmusicCallBack(List<AudioClip> go)
    {
        Log.I(LogTag.Tag.music, "begin OnBGmusicCallBack");
        if (null == go)
        {
            return;
        }
        if (go.Count == 0)
        {
            GalveniaSDK.ReportException(LogTag.Tag.assets, "audioclip's count is 0", "OnBGmusicCallBack");
            return;
        }
        AudioClip audioclip = go[0];
        PlayMusicCallBack(audioclip);
        Log.I(LogTag.Tag.music, "end OnBGmusicCallBack");
    }

    /// <summary>
    /// Every play appends the clip, including one taken from the cache, so the cache can hold
    /// repeats; PlayBgMusic's lookup stops at the first match.
    /// </summary>
    private void PlayMusicCallBack(AudioClip clip)
    {
        if (null != clip)
        {
            if(null == _musicClipList) _musicClipList = new List<AudioClip>();

            _musicClipList.Add(clip);

            //停止之前播放bg
            for (int i = 0; i < _mMusicList.Count; i++)
            {
                AudioSource arc = _mMusicList[i];
                StopSound(arc);
            }
            _mMusicList.Clear();

            //开始播放新的bg
            AudioSource audio = _mBgMusic.AddComponent<AudioSource>();
            if (null != audio)
            {
                audio.playOnAwake = false;
                audio.clip = clip;
                audio.loop = true;
                audio.volume = m_fMusicVolume;
                // FadeInPlay starts playback itself. The source is listed right away, so a later
                // PlayBgMusic for the same name sees it even during the fade.
                StartCoroutine(FadeInPlay(0.5f, audio));//淡入淡出
                _mMusicList.Add(audio);
            }
        }
    }

    /// <summary>
    /// The volume and isLoop arguments are only logged. The new source takes its loop and volume
    /// from _mSoundIsloop and _mFSoundVolume, which PlayEffectSound sets. removeall first clears
    /// playing effects through StopAllSound.
    /// </summary>
    public void PlaySound(AudioClip clip, float volume = 1, bool isLoop = false, bool removeall = false)
    {
        Log.I(LogTag.Tag.music, "playSound resName {0} isLoop {1} volume {2} begin",  !clip ? (object)"null" : (object)clip.name, isLoop, volume);
        
        if (clip)
        {
            if (removeall)
            {
                StopAllSound();
            }
            if (_mSound)
            {

                AudioSource arc = _mSound.AddComponent<AudioSource>();
                if (null != arc)
                {
                    arc.playOnAwake = false;
                    arc.clip = clip;
                    arc.loop = _mSoundIsloop;
                    arc.volume = _mFSoundVolume;
                    arc.Play();
                    _mSoundList.Add(arc);
                }
            }
            else
            {
                Log.ETag(LogTag.Tag.music, "PlaySound m_sound is null");
            }
        }

    }

    /// <summary>
    /// Destroys and drops entries that are still playing or already destroyed; a non-null source
    /// that has finished is left for the Update sweep.
    /// </summary>
    public void StopAllSound()
    {
        int nCount = _mSoundList.Count;
        for (int i = nCount - 1; i >= 0; i--)
        {
            AudioSource arc = _mSoundList[i];
            
            if (null == arc || arc.isPlaying)
            {
                if(arc != null) arc.DestroyComponent();
                _mSoundList.RemoveAt(i);
            }
        }

    }

    public void SetCanPlayEffectSound(bool canPlay)
    {
        _mIsCanPlaySoundEffect = canPlay;
    }

    /// <summary>
    /// Both gate flags, the holder and the name (not "None", "none" or empty) must pass. Each
    /// accepted call plays with removeall, so a new effect replaces the playing ones.
    /// </summary>
    public void PlayEffectSound(string resName, bool isLoop, float volume)  
    {
        Log.I(LogTag.Tag.music, "PlayEffectSound resName {0} isLoop {1} volume {2} begin", resName, isLoop, volume);

        if (!_mIsCanPlaySoundEffect)
        {
            return;
        }

        if (!m_bIsPlaySoundEffect)
        {
            return;
        }

        if (null == _mSound)
        {
            return;
        }

        if ("None" == resName || "none" == resName)
        {
            return;
        }
        if (string.Empty == resName)
        {
            return;
        }

        // Stored before the lookup because PlaySound reads these fields, including when the asset
        // arrives later in OnSoundCallBack.
        _mFSoundVolume = volume;
        _mSoundIsloop = isLoop;

        if (null != _audioClipList)
        {
            for (int i = 0; i < _audioClipList.Count; i++)
            {
                AudioClip tempAtc = _audioClipList[i];


                if (tempAtc.name == resName)
                {
                    PlaySound(tempAtc, volume, isLoop, true);
                    return;
                }
                    
            }
        }
        else
        {
            _audioClipList = new List<AudioClip>();
        }

        // On a miss the clip is fetched asynchronously, so the end log below can run before the
        // sound plays.
        AssetsMgr.Instance.GetAudioAsset(resName, OnSoundCallBack);

        Log.I(LogTag.Tag.music, "PlayEffectSound resName {0} isLoop {1} volume {2} end", resName, isLoop, volume);
    }

    /// <summary>
    /// Stops only the first source whose clip has this name and leaves it listed; the Update sweep
    /// destroys it once it is no longer playing.
    /// </summary>
    public void StopEffectSound(string resName)
    { 
        for (int i = 0; i < _mSoundList.Count; i++)
        {
            AudioSource arc = _mSoundList[i];

            if (null == arc || null == arc.clip)
            {
                continue;
            }
           
            if (arc.clip.name == resName)
            {
                 arc.Stop();
                 return;
            }
        }

    }

    /// <summary>
    /// Runs after PlayEffectSound has created _audioClipList, so appending works. PlaySound ignores
    /// the 0.2 and true passed here and uses the stored values; any exception is logged instead of
    /// reaching the asset loader.
    /// </summary>
    private void OnSoundCallBack(List<AudioClip> go)
    {
        if (null == go)
        {
            return;
        }
        if (go.Count <= 0)
        {
            return;
        }
        AudioClip clip = go[0];
        if (null != clip)
        {
            _audioClipList.Add(clip);
            try
            {
                PlaySound(clip, 0.2f, true, true);
            }catch(System.Exception ex)
            {
                Log.ETag(LogTag.Tag.fatal, "OnSoundCallBack msg {0}", ex.Message);
            }
        }
    }

    private void StopSound(AudioSource arc)
    {
        if (null != arc)
        {
            arc.Stop();
            arc.DestroyComponent();
       }
    }
   
    /// <summary>
    /// With fTime 0.5, as PlayMusicCallBack passes: the source starts at volume 0.1 at once. At 0.5
    /// s a TweenVolume on the music holder starts moving to m_fMusicVolume over 0.5 s, and at 1.0 s
    /// that tween component is removed.
    /// </summary>
    private IEnumerator FadeInPlay(float fTime, AudioSource arc)
    {
        if (null != arc)
        {
            arc.volume = 0.1f;//先预设一点音量
            arc.Play();
            
            yield return new WaitForSeconds(fTime);
            if (_mBgMusic)
            {
                TweenVolume.Begin(_mBgMusic, fTime, m_fMusicVolume);
            }
            else
            {
                Log.ETag(LogTag.Tag.music, "FadeInPlay TweenVolume.Begin m_bg_music is null");
            }

            yield return new WaitForSeconds(fTime);

            if (_mBgMusic)
            {
                TweenVolume tv = _mBgMusic.GetComponent<TweenVolume>();
                if (tv)
                {
                    tv.DestroyComponent();
                }
            }
            else
            {
                Log.ETag(LogTag.Tag.music, "FadeInPlay UnityEngineExtends.DestroyObj TweenVolume m_bg_music is null");
            }
        }
    }
		 
}
