/*
 * Shows guide markers on the UI. GuideHandler keeps a pool of clones of the Circle template.
 * ShowCircle reuses a pooled clone by index before it clones a new one, and HideCircle hides every
 * pooled clone without destroying any. LargeGuideHandler adds a fixed table of five styles indexed
 * by HandleStyle. Init must run before Show, because Show writes to the sprites and the tween that
 * Init caches.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 小箭头指引
/// </summary>
public class GuideHandler : UiDisposable
{
    public Transform Handle;

    public Transform Circle;

    /// <summary>
    /// Created lazily on the first ShowCircle call. Entries are hidden rather than removed, so the
    /// count only grows.
    /// </summary>
    private List<Transform> _listCircle;

    public void ShowCircle(Vector3 vec, int num, Transform parent)
    {
        if (null == _listCircle)
        {
            _listCircle = new List<Transform>();
        }
        // Reuses slot num when the pool already holds it. For example, with 2 clones, num 1 moves
        // and reactivates the second clone, while num 2 clones a new one and appends it.
        if (_listCircle.Count > num)
        {
            _listCircle[num].transform.localPosition = new Vector3(vec.x, vec.y, 0 );
            UnityEngineExtends.SetActive(_listCircle[num], true);
        }
        else
        {
            Transform trans = UnityEngineExtends.InstantiateObj(Circle);
            // When the clone fails, the call logs and returns without changing the pool.
            if (!trans)
            {
                Log.ETag("assets", "函数名:Show_Circle,引导的手指克隆失败");
                return;
            }
            UIUsefulTool.SetGridChild(trans, parent, 1f, new Vector3(vec.x, vec.y, 0), true);
            _listCircle.Add(trans);
        }
    }

    public void HideCircle()
    {
        if (null != _listCircle)
        {
            for (int i = 0; i < _listCircle.Count; i++)
            {
                UnityEngineExtends.SetActive(_listCircle[i], false);
            }
        }
    }
}

/// <summary>
/// 大箭头指引
/// </summary>
public class LargeGuideHandler : GuideHandler
{
    public enum HandleStyle
    {
        TaskGuideMgr = 0,
        BuildingListAndTechnology = 1,
        TouchPanel = 2,
        Trainning = 3,
        LevelUpBtn = 4
    }

    private struct Style
    {
        public readonly Vector2 CircleSize;
        public readonly Vector3 HandScale;
        public readonly Vector2 HandSize;
        public readonly Vector3 HandFromPoint;
        public readonly Vector3 HandToPoint;

        public Style(Vector2 circleSize, Vector3 handScale, Vector2 handSize, Vector3 handFrom, Vector3 handTo)
        {
            CircleSize = circleSize;
            HandScale = handScale;
            HandSize = handSize;
            HandFromPoint = handFrom;
            HandToPoint = handTo;
        }
    }

    /// <summary>
    /// Indexed by the HandleStyle value, so the array order must match the enum values 0 to 4.
    /// </summary>
    private readonly Style[] _styles;
    private UISprite _mSprCircle;
    private UISprite _mSprHandle;
    private TweenPosition _mTpHandle;

    public LargeGuideHandler()
    {
        _styles = new Style[]
        {
            //TaskGuideMgr
            new Style
             (
             new Vector2(120, 115),
             new Vector3(-1, 1, 1),
             new Vector2(112, 78),
             new Vector3(-56, 35, 0),
             new Vector3(-46, 30, 0)
             ),
            //BuildingListAndTechnology
            new Style
            (
            new Vector2(240, 220),
            new Vector3(1, 1, 1),
            new Vector2(112, 78),
            new Vector3(80, 60, 0),
            new Vector3(50, 38, 0)
            ),
            //TouchPanel
            new Style
            (
            new Vector2(84, 87),
            new Vector3(-1, 1, 1),
            new Vector2(90, 46),
            new Vector3(-50, 25, 0 ),
            new Vector3(-40, 20, 0 )
            ),
            //Trainning
            new Style
            (
            new Vector2(200, 200),
            new Vector3(1, 1, 1),
            new Vector2(112, 78),
            new Vector3(80, 60, 0),
            new Vector3(50, 38, 0)
            ),
            //LevelBtn
            new Style
             (
             new Vector2(150, 150),
             new Vector3(1, 1, 1),
             new Vector2(112, 78),
             new Vector3(80, 60, 0),
             new Vector3(50, 38, 0)
             )
        };
    }

    public override void  Init()
    {
        base.Init();
        // The Handle transform itself carries the circle sprite. Its child named Sprite carries
        // the hand sprite and the hand's position tween.
        _mSprCircle = Handle.transform.GetComponent<UISprite>();
        _mSprHandle = Handle.transform.FindChild("Sprite").GetComponent<UISprite>();
        _mTpHandle = _mSprHandle.transform.GetComponent<TweenPosition>();
    }

    public void Show(HandleStyle style, int depth = 1)
    {
        // Example: TouchPanel (2) gives an 84 by 87 circle, a hand mirrored horizontally by the -1
        // x scale, and a tween from (-50, 25) to (-40, 20).
        Style handleStyle = _styles[(int)style];
        Show(handleStyle.CircleSize, handleStyle.HandScale, Vector2.zero, handleStyle.HandFromPoint, handleStyle.HandToPoint, depth);
    }

    private void Show(Vector2 circleSize, Vector3 handleScale, Vector2 handleSize, Vector3 handleFrom, Vector3 handleTo, int depth)
    {
        // Depths depth + 1 and depth + 2 keep the hand drawn above the circle. With the default
        // depth 1 they are 2 and 3.
        _mSprCircle.depth = depth + 1;

        // Widget width and height are integers, so the float size is rounded to whole pixels.
        _mSprCircle.width = Mathf.RoundToInt(circleSize.x);
        _mSprCircle.height = Mathf.RoundToInt(circleSize.y);

        _mSprHandle.depth = depth + 2;

        _mSprHandle.transform.localScale = handleScale;

        _mTpHandle.from = handleFrom;
        _mTpHandle.to = handleTo;
    }
}
