/*
 * Abstract base for the effects of one building plot in the city scene. ShowEffect always runs
 * LateUpdate first, then calls one of four state hooks according to info.State, and treats a null
 * info as normal. Dispose forwards to OnDispose. AddObjectFx places an effect at the plot's
 * object, preferring a "pos" child under its first child when one exists. The nested
 * LandBuildProgress updates a timer label and two sprites from a BaseBar, and LandBuildIconObj
 * turns a left-click raycast hit on its own transform into a build-icon click event.
 */
using UnityEngine;


public abstract class LandBuild : ILandBuild
{
    protected LandBuild(int landid)
    {
        LandId = landid;
    }

    protected int LandId { get; private set; }

    /// <summary>
    /// The plot to use is taken from the landid argument, not from LandId. Returns null when the
    /// city scene has no object for that land.
    /// </summary>
    protected Transform AddObjectFx(int landid, string effect, int scale, Transform pat = null,
        Vector3? offset = null)
    {
        var landBall = CitySceneMgr.Instance.GetCityLandObj(landid);
        if (landBall == null)
        {
            return null;
        }

        // For a hierarchy such as land/child0/pos, the effect is placed at pos. Without a first
        // child, or without a "pos" under it, the plot object's own position is used.
        if (landBall.childCount > 0)
        {
            var pos = landBall.GetChild(0);
            if (pos)
            {
                pos = pos.FindChild("pos");
            }

            if (pos != null)
            {
                landBall = pos;
            }
        }

        return UIMgr.Instance.AddObjectFx(effect, landBall.transform.position,
            scale, pat, offset);
    }

    protected abstract bool OnCreating(CityBuildInfo info);

    protected abstract bool OnUpdating(CityBuildInfo info);

    protected abstract bool OnDestroy(CityBuildInfo info);

    protected abstract bool OnNormal(CityBuildInfo info);

    protected abstract void LateUpdate(CityBuildInfo info);

    protected abstract void OnDispose();

    public void ShowEffect(CityBuildInfo info)
    {
        LateUpdate(info);
        if (info != null)
        {
            // Each hook's bool result is ignored. States other than the four listed get only the
            // LateUpdate call.
            switch (info.State)
            {
                case buildState.creating:
                    {
                        OnCreating(info);
                    }
                    break;
                case buildState.destroy:
                    {
                        OnDestroy(info);
                    }
                    break;
                case buildState.updating:
                    {
                        OnUpdating(info);
                    }
                    break;
                case buildState.normal:
                    {
                        OnNormal(info);
                    }
                    break;
            }
        }
        else
        {
            OnNormal(null);
        }
    }

    public void Dispose()
    {
        OnDispose();
    }

    protected class LandBuildProgress : UiComponent
    {
        private readonly UILabel _showTimer;
        private readonly UISprite _typeIcon;
        private readonly UISprite _typeBg;
        public LandBuildProgress(Transform trans)
            : base(trans)
        {
            // All three lookups expect the bar prefab to have these exact child paths under Trans.
            _typeIcon = Trans.Find("BarItem/spr_Type").GetComponent<UISprite>();
            _typeBg = Trans.Find("BarItem/spr_Inner").GetComponent<UISprite>();
            _showTimer = Trans.Find("BarItem/Scroll/lbl_Time").GetComponent<UILabel>();
        }

        public void Update(BaseBar barValue)
        {
            if (_showTimer && barValue != null)
            {
                // Shows the remaining seconds. For example, Seconds 120 and PassSeds 45 format 75
                // seconds.
                _showTimer.text = UIUsefulTool.FormatTimeStr(barValue.Seconds - barValue.PassSeds);
                // Sprite names are assigned only when they change, which avoids reassigning them
                // on every update.
                if (_typeIcon.spriteName != barValue.TypeIcon)
                {
                    _typeIcon.spriteName = barValue.TypeIcon;
                }

                if (_typeBg.spriteName != barValue.BarBg)
                {
                    LogUtil.Debug("BarBg {0}", barValue.BarBg);
                    _typeBg.spriteName = barValue.BarBg;
                }
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            if (Trans)
            {
                // Trans is set to null after the object is destroyed, so a second Dispose skips
                // this block.
                Trans.DestroyImmediateObj();
                Trans = null;
            }
        }
    }

    protected class LandBuildIconObj : SceneObj
    {
        private readonly CityBuildInfo _buildInfo;
        private readonly BaseBar _bar;

        public LandBuildIconObj(Transform trans, int id, CityBuildInfo buildInfo, BaseBar bar)
            : base(trans, id)
        {
            _buildInfo = buildInfo;
            _bar = bar;
        }

        protected override bool ObjClicked()
        {
            Log.ETag("click", "Click CityBuildInfo {0}", _buildInfo);
            return true;
        }

        /// <summary>
        /// Hashing and equality both go through Trans, so two icon objects wrapping the same
        /// transform count as equal.
        /// </summary>
        public override int GetHashCode()
        {
            return Trans.GetHashCode();
        }

        public override void Dispose()
        {
            base.Dispose();
            if (Trans)
            {
                Trans.DestroyImmediateObj();
                Trans = null;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is LandBuildIconObj)
            {
                var other = obj as LandBuildIconObj;
                return Trans.GetInstanceID() == other.Trans.GetInstanceID();
            }

            return false;
        }

        protected override void OnLateUpdate()
        {
            // Only the frame in which the left mouse button goes down is handled.
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            // Continues only when NGUI reports the main UI camera's own game object as hovered and
            // GameMgr is not in the middle of a UI camera change.
            if (UICamera.hoveredObject == UICamera.mainCamera.gameObject && !GameMgr.Instance.UICamera_is_changing)
            {
                var mouseRay = CitySceneMgr.Instance.MainCamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                // The ray comes from the city camera. It must hit this icon's own transform, and
                // the current scene must be the city, before the click counts.
                if (Physics.Raycast(mouseRay, out hit) && hit.collider.transform == Trans && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
                {
                    Log.DTag("buildicon", hit.collider.transform.name);
                    // A hit on an icon without build info is logged but dispatches no event.
                    if (_buildInfo != null)
                    {
                        EventMgr.Instance.DispatchEvent(
                            new CoreEvent<BuildIconEventArgs>(EventMgr.Event_Type.Event_BuildIconClick,
                                new BuildIconEventArgs()
                                    {
                                        BuildInfo = _buildInfo,
                                        Bar = _bar
                                    }));
                    }
                }
            }
        }
    }
}
