/*
 * Abstract base for map point data on top of PointInfo, adding a world position and a UI handler
 * chosen from the point type. Assigning Type replaces BaseUi with a new handler for that type,
 * which is why subclasses set Type in their constructors.
 */
using LitJson;
using proto.new_message;
using UnityEngine;

public abstract class MapDataBase : PointInfo
{
    private PointType _type;

    #region 数据基础

    public Vector3 Pos
    {
        get;
        protected set;
    }

    public IMapUiSet BaseUi
    {
        get;
        private set;
    }

    public PointType Type
    {
        get { return _type; }
        protected set
        {
            _type = value;
            switch (_type)
            {
                case PointType.type_playercastle:
                    BaseUi = new Castle_UI_Go();
                    break;
                case PointType.type_guildcastle:
                    BaseUi = new ACastle_UI_Go();
                    break;
                case PointType.type_tribecastle:
                    BaseUi = new Tribe_Castle_UI_Go();
                    break;
                case PointType.type_monster:
                    BaseUi = new Monster_UI_Go();
                    break;
                case PointType.type_resourcepoint:
                    BaseUi = new Resource_UI_Go();
                    break;
                case PointType.type_Relic:
                    BaseUi = new Relic_UI_Go();
                    break;
                case PointType.type_MagicNet:
					// The MagicNet label depends on m_Relic_Level 1, 2 or 3; any other level
					// leaves BaseUi as it was, which for a new object is null.
					switch (m_Relic_Level)
					{
						case 1:
							BaseUi = new Magic_UI_Go("FengyinjitanLabel");
							break;
						case 2:
							BaseUi = new Magic_UI_Go("ZhixuzhitaLabel");
							break;
						case 3:
							BaseUi = new Magic_UI_Go("MagicNetLable");
							break;
                    }
                    break;
                case PointType.type_march:
                    BaseUi = new March_UI_Go();
                    break;
                // Unlisted types are only logged and keep the previous BaseUi.
                default:
                    Log.ETag("kingdom", "未处理类型:{0}", _type.ToString());
                    break;
            }
        }
    }

    #endregion

    /// <summary>
    /// Write-only: the setter stores no reference and passes the value to Copy_Info.
    /// </summary>
    protected PointInfo Info
    {
        set
        {
            Copy_Info(value);
        }
    }
}
