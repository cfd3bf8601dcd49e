/*
 * Drives the city dragon from its animator state: each physics step reads the current clip and
 * either pins the dragon at its landing spot, returns it to idle, or flies it up, around a center
 * point and back. Reset must run first, because it turns _org from a local offset into the world
 * position and rotation that FixedUpdate restores. TickMgr pushes the dragon box countdown through
 * DragonGiftTick, and that value decides which of the two floating tags shows while idle. PlayIdle
 * starts a random idle action and is guarded by hasPlay until a flight clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DragonFly : MonoBehaviour
{
    /// <summary>
    /// Animator integer parameter; PlayIdle writes 11 or 12 to it and puts it back to 0 shortly
    /// after.
    /// </summary>
    const string Key = "ActionCMD";

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null while no dragon exists.
    /// </summary>
    static public DragonFly Instance;

    UnityEngine.Animator ani;
    Transform tag1, tag2;
    UILabel lbl1;
    internal Transform _shadow;
    List<Vector3> _targets = new List<Vector3>();
    AnimationInfo[] clips;
    /// <summary>
    /// Seconds spent in the fly_city clip; zeroed whenever an idle or landing clip is seen.
    /// </summary>
    float curTime = 0;
    string clipName;

    /// <summary>
    /// Pivot of the circling flight in FlyAround.
    /// </summary>
    Vector3 _center = new Vector3(-1.69f, 2.4f, 32.82f) + new Vector3(-0.07776272f, -0.3291664f, -0.2000001f);
    /// <summary>
    /// Starts as a local position; Reset overwrites it with the resulting world position, which the
    /// idle pinning and the return flight use.
    /// </summary>
    internal Vector3 _org = new Vector3(-49.18f, 16.46f, 116.74f);
    internal Vector3 _pos1 = new Vector3(-82.8f, 85, -22.5f);
    internal Quaternion _rot;
    /// <summary>
    /// Guard for PlayIdle: true from the moment an idle action is started until the fly_city clip
    /// is seen.
    /// </summary>
    bool hasPlay = false;
    int _curAction = 11;
    /// <summary>
    /// Shortest of the two box countdowns; stays -1 until both boxes exist, which keeps both tags
    /// hidden while idle.
    /// </summary>
    int t = -1;
    /// <summary>
    /// upTime is the length in seconds of the climb and of the return; _curTime times the current
    /// leg from _curPos.
    /// </summary>
    float upTime = 3, _curTime;
    Vector3 _curPos;

    void Awake()
    {
        Instance = this;
        _shadow = transform.FindChild("Shadow");
        ani = GetComponent<UnityEngine.Animator>();
        // Removed again in OnDestroy if TickMgr still exists then.
        TickMgr.Instance.DragonGiftTick += DragonGiftTick;
        TickMgr.Instance.ReqBoxInfo(BoxType.All);

        // Taps on the landed dragon go through a DragonCollider on CityCollider/landDragon beside
        // this object; one is added if that node lacks it.
        var land = transform.parent.FindChild("CityCollider").FindChild("landDragon");
        if (land)
        {
            var DragonCollider = land.GetComponent<DragonCollider>();
            if (!DragonCollider)
            {
                DragonCollider = land.gameObject.AddComponent<DragonCollider>();
            }
        }
    }

    public void Reset()
    {
        Log.D("Dragon Fly Reset");

        var boxCollider = GetComponent<BoxCollider>();
        if (boxCollider)
        {
            boxCollider.size = new Vector3(0.5f,0.5f,0.8f);
            Log.D("Dragon Fly Reset BoxCollider Size:{0}",boxCollider.size);
        }

        transform.localPosition = _org;
        transform.localRotation = Quaternion.Euler(0, -130, 0);
        transform.localScale = new Vector3(50, 50, 50);
        // From here on _org and _rot hold the world pose that every idle or landing step snaps
        // back to.
        _org = transform.position;
        _rot = transform.rotation;
        // A tag whose prefab is unavailable stays null, and FixedUpdate retries loading it every
        // step.
        LoadTag(1);
        LoadTag(2);
        PlayIdle();
    }

    void LoadTag(int type)
    {
        Log.I("build", "begin LoadTag type {0}", type);
        // Type 1 is the countdown gift tag with a name label, any other type is the chest tag; a
        // missing prefab leaves the field null.
        var org = type == 1 ? UIMgr.Instance.GetTag("Dragon_gift", false) : UIMgr.Instance.GetTag("Dragon_chest", false);
        if (org == null)
        {
            Log.I("build", "end LoadTag type {0}", type);
            return;
        }

        if (type == 1){
            tag1 = org.InstantiateObj();
            if (tag1 == null)
            {
                Log.ETag("build", "tg ins fail");
                Log.I("build", "end LoadTag type {0}", type);
                return;
            }
            lbl1 = tag1.transform.FindChild("lbl_Name").GetComponent<UILabel>();
            tag1.SetGridChild(UIMgr.Instance.SceneTagRoot.Find("CityLvTag"), 70, Vector3.zero, Quaternion.Euler(45, 0, 0), true);
            // The tween components are removed so the tag keeps the fixed world position set
            // below, 17 units above the dragon.
            tag1.GetComponent<UIPlayTween>().DestroyComponent();
            tag1.GetComponent<TweenPosition>().DestroyComponent();

            tag1.transform.position = transform.position + new Vector3(-5, 17, 0);
            tag1.SetActive(false);
        }
        else
        {
            tag2 = org.InstantiateObj();
            if (tag2 == null)
            {
                Log.ETag("build", "tg ins fail");
                Log.I("build", "end LoadTag type {0}", type);
                return;
            }
            tag2.SetGridChild(UIMgr.Instance.SceneTagRoot.Find("CityLvTag"), 70, Vector3.zero, Quaternion.Euler(45, 0, 0), true);
            tag2.GetComponent<UIPlayTween>().DestroyComponent();
            tag2.GetComponent<TweenPosition>().DestroyComponent();
            tag2.transform.position = transform.position + new Vector3(0, 17, 0);
            tag2.SetActive(false);
        }
        Log.I("build", "end LoadTag type {0}", type);
    }

    void OnDestroy()
    {
        Instance = null;

        if (TickMgr.Instance)
        {
            TickMgr.Instance.DragonGiftTick -= DragonGiftTick;
        }

        if (tag1)
        {
            tag1.DestroyObj();
        }

        if (tag2)
        {
            tag2.DestroyObj();
        }

        tag1 = null;
        tag2 = null;
    }

    void DragonGiftTick()
    {
        if (TickMgr.Instance != null && TickMgr.Instance.dragonMagicBox != null && TickMgr.Instance.dragonGoldBox != null)
        {
            // Example: gold box 120 s left and magic box 45 s left give t = 45, shown on the gift
            // tag; once t reaches 0 the chest tag shows instead.
            t = Mathf.Min(TickMgr.Instance.dragonGoldBox.left_time, TickMgr.Instance.dragonMagicBox.left_time);
            if (lbl1)
            {
                lbl1.text = UIUsefulTool.FormatTimeStr(t);
            }
        }
        else
        {
            Log.E("DragonFly.DragonGiftTick 还没有获取到相关的巨龙数据 ");
        }
    }

    IEnumerator Delay(float time, System.Action callback)
    {
        yield return new WaitForSeconds(time);
        callback();
    }

    void FixedUpdate()
    {
        // The Animator is fetched again in case it was missing in Awake; without one the step only
        // logs.
        if (!ani)
        {
            ani = GetComponent<UnityEngine.Animator>();
        }

        if (!ani)
        {
            Log.E("ani==null:" + (ani == null));
            return;
        }

        // Only the first clip state of layer 0 is read, and its trimmed name picks the branch
        // below.
        clips = ani.GetCurrentAnimationClipState(0);
        if (clips != null && clips.Length > 0 && clips[0].clip != null)
        {
            clipName = clips[0].clip.name.Trim();
            // Idle keeps the dragon pinned at the stored pose and clears the flight state, so the
            // next flight starts from curTime 0 with no target.
            if (IsIdle())// idle
            {
                transform.position = _org;
                transform.rotation = _rot;
                _shadow.localScale = Vector3.one * 0.09693384f;
                curTime = 0;
                _targets.Clear();
            }
            else if (clipName == "down_city")
            {
                transform.position = _org;
                transform.rotation = _rot;
                _shadow.localScale = Vector3.one * 0.09693384f;
                curTime = 0;
                _targets.Clear();
                // Landing also starts a new idle action; hasPlay was cleared during the flight, so
                // PlayIdle runs.
                PlayIdle();
            }
            else if (clipName == "fly_city")
            {
                hasPlay = false;
                // Inside FixedUpdate Time.deltaTime is the fixed step, so curTime counts seconds
                // of flight: up to upTime (3) the dragon climbs to _pos1, up to 11 it circles,
                // after 11 it returns to _org.
                curTime += Time.deltaTime;

                if (curTime > 11)
                {
                    // The circling phase clears _targets every step, so the first step past 11 s
                    // records the start point and targets _org.
                    if (_targets.Count == 0)
                    {
                        _curPos = transform.position;
                        _targets.Add(_org);
                        _curTime = 0;
                    }

                    _curTime += Time.deltaTime;
                    float i = _curTime / upTime;
                    // Clamped so the dragon stays at _org after the 3 s return instead of moving
                    // past it.
                    if (i > 1)
                    {
                        i = 1;
                    }

                    Vector3 v3 = _targets[0] - _curPos;
                    transform.position = _curPos + v3 * i;
                    Quaternion q = Quaternion.LookRotation(v3);
                    transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * 2.15f);
                }
                else if (curTime > upTime)
                {
                    // Clearing here lets the return leg pick its own start point.
                    _targets.Clear();
                    FlyAround();
                }
                else
                {
                    // The first climb step finds _targets empty, because idle cleared it, and
                    // records the take-off point.
                    if (_targets.Count == 0)
                    {
                        _curPos = transform.position;
                        _targets.Add(_pos1);
                        _curTime = 0;
                    }

                    _curTime += Time.deltaTime;
                    float i = _curTime / upTime;
                    Vector3 v3 = _targets[0] - _curPos;
                    transform.position = _curPos + v3 * i;
                    // The factor compounds every step, so the shadow shrinks faster than i grows;
                    // at i = 0.5 it is halved again on top of all earlier steps.
                    _shadow.transform.localScale *= 1 - i;//修改阴影随着翅膀远离渐变的大小
                    Quaternion q = Quaternion.LookRotation(v3);
                    transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * 2.15f);
                }

            }

            // Tags show only while idle: the gift tag while the countdown runs (t > 0), the chest
            // tag once it is 0; during any other clip both are hidden.
            if (IsIdle())
            {
                if (tag1 == null)
                {
                    LoadTag(1);
                }

                if (tag1 != null)
                {
                    tag1.SetActive(t > 0);
                }

                if (tag2 == null)
                {
                    LoadTag(2);
                }

                if (tag2 != null)
                {
                    tag2.SetActive(t == 0);
                }
            }
            else
            {
                if (tag1 == null)
                {
                    LoadTag(1);
                }

                if (tag1 != null)
                {
                    tag1.SetActive(false);
                }

                if (tag2 == null)
                {
                    LoadTag(2);
                }

                if (tag2 != null)
                {
                    tag2.SetActive(false);
                }
            }
        }
        else
        {
            Log.E("clips != null:" + (clips != null));
            if (clips != null)
            {
                Log.E("Clips Length:" + clips.Length);
                if (clips.Length > 0)
                {
                    Log.E("Clip==null:" + (clips[0].clip == null));
                }
            }
        }
    }

    void FlyAround()
    {
        // Orbits _center about the vertical axis at 20 degrees per second of step time.
        transform.RotateAround(_center, -Vector3.up, Time.deltaTime * 20);

        Vector3 v2 = new Vector3(transform.position.x, 0, transform.position.z) - new Vector3(_center.x, 0, _center.z);
        // (-z, 0, x) is perpendicular to the horizontal offset from the center, so the dragon
        // turns to face along its circular path.
        Quaternion q = Quaternion.LookRotation(new Vector3(-v2.z, 0, v2.x));
        transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * 2.15f);
    }

    bool IsIdle()
    {
        // Relies on clipName from the last FixedUpdate, so it is current only after a step has
        // read the animator.
        return clipName == "watting1_city" || clipName == "watting2_city";
    }

    void PlayIdle()
    {
        if (hasPlay)
            return;
        hasPlay = true;
        // The int overload of Random.Range excludes 1000, so even and odd results are equally
        // likely and action 11 or 12 is picked about half the time each.
        int aid = (UnityEngine.Random.Range(0, 1000) % 2 == 0 ? 11 : 12);
        _curAction = aid;
        if (ani)
        {
            ani.SetInteger(Key, aid);
            // The parameter goes back to 0 after 0.1 s, so the value acts as a one-shot command.
            StartCoroutine(Delay(0.1f, () => { ani.SetInteger(Key, 0); }));
        }
    }
}
