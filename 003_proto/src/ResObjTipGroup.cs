/*
 * Sprite tip group for resource buildings. It picks the collect-button sprite by building type and
 * uses a fixed scale of 70, since the minimum, maximum and default scale are all 70. Each group's
 * rotation tween gets a random start delay.
 */
using UnityEngine;

public class ResObjTipGroup : BaseSpriteTipObjGroup
{
    private readonly BuildingType _btype;
 

    public ResObjTipGroup(BuildingType btype)
    {
        _btype = btype;
    }

    protected override float MinFov
    {
        get { return 3f; }
    }

    protected override float MaxFov
    {
        get { return 6f; }
    }

    protected override float MinScale
    {
        get { return 70f; }
    }

    protected override float MaxScale
    {
        get { return 70f; }
    }

    protected override int DefaultScale
    {
        get { return 70; }
    }

    /// <summary>
    ///     动态预设缩放的参考摄像机
    /// </summary>
    protected override Camera FovCamera
    {
        get { return Director.Instance.GetCamera(CameraType.MainCamera); }
    }

    protected override string SpriteName
    {
        get
        {
            // Any building type not listed here gets an empty sprite name.
            switch (_btype)
            {
                case BuildingType.btype_food:
                    return "Btn_shouqu6";
                case BuildingType.btype_wood:
                    return "Btn_shouqu5";
                case BuildingType.btype_stone:
                    return "Btn_shouqu2";
                case BuildingType.btype_iron:
                    return "Btn_shouqu4";
                case BuildingType.btype_silver:
                    return "Btn_shouqu3";
                case BuildingType.btype_workshop:
                    return "Btn_shouqu1";
            }
            return string.Empty;
        }
    }

    #region interface

    protected override void SetTweenRotation(TweenRotation rotation)
    {
        if (rotation)
        {
            // The float Random.Range includes both ends, so delays fall between 0.1 and 1 second
            // and icons do not turn in step.
            rotation.delay = Random.Range(0.1f, 1f);
            rotation.duration = 10f;
        }
    }

    #endregion
}
