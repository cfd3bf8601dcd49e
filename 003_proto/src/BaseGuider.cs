/// <summary>
/// Maps a numeric guide type to one of the shared guider objects, each reached through its class's
/// static Instance property. Subclasses must implement StartGuide and CompleteGuide. Create has one
/// side effect: for type 6 it either clears UIMgr's hasPos flag or copies the current castle
/// position into UIMgr.KindgomGuidePos, then returns the castle pop guider. DestroyAllGuider tears
/// guiders down through their static Dispose methods.
/// </summary>
public abstract class BaseGuider 
{
    protected bool hasCommplete = false;
    protected int ack = 0;



    public abstract void StartGuide();
    public abstract void CompleteGuide();

    /// <summary>
    /// Callers must handle a null result, which comes back for 4, 0, negatives and any value above
    /// 13 other than 99.
    /// </summary>
    public static BaseGuider Create(int type)
    {
        UserCastleInfo castleInfo;
        switch (type)
        {
            case 1:
                /**
                 * 引导点击土地
                 * LandGuider
                 * LandGulderStep:targetName,guideInfo,dragDir(0右上，1左上，2右下，3左下)
                 * **/
                return LandGuider.Instance;
            case 2:
                /**
                   * 引导点击UI 
                   * UIGuider
                   *  UIGuidStep:targetName,guideInfo,dragDir 
                   * **/
                return UIGuider.Instance;
            case 3:
                /**
                   * 引导点击NPC
                   * NpcGuider
                   * NpcGuideStep:targetName,guideInfo,dragDir
                   * **/
                return NpcGuider.Instance;
            case 5:
                /**
                   * 引导点击技能 悬浮菜单项目 tip
                   * PopGuider
                   *  PopGuideStep:tipContent,dragDir   
                   * **/
                return PopGuider.Instance;
            case 6:
                /**
                   * 引导点击技能 悬浮菜单项目 表情包tip
                   * CastlePopGuider
                   *   guidePara,dragDir
                   * **/
                if (UIMgr.Instance.hasPos)
                {
                    // Clearing hasPos means the resource-point branch runs once per setting of the
                    // flag; the next type-6 call uses the castle position unless hasPos is set
                    // again.
                    Log.DTag("guide", "BaseGuider Create 引导跳到资源点");
                    UIMgr.Instance.hasPos = false;
                }
                else
                {
                    Log.DTag("guide", "BaseGuider Create 引导跳到王国城市");
                    // DataMgr.CurCastleInfo must be set before type 6 is requested, because its
                    // Pos is read with no null check.
                    castleInfo = DataMgr.CurCastleInfo;
                    UIMgr.Instance.KindgomGuidePos = castleInfo.Pos;
                }
               
                // Both branches return the same guider; they differ only in the UIMgr state they
                // leave behind.
                return CastlePopGuider.Instance;
            case 7:
                /**
                    * 引导拖动
                    * DragGuider
                    *  DragGuideStep:touchPos,targetPos,targetUI,targetName,contentText,dialogText,dragDir
                    * **/
                return DragGuider.Instance;

            case 8:
                /**
                 *  情节任务 
                 *  TaskGuider
                 *  TaskGuildStep:taskId
                 * **/
                return TaskGuider.Instance;
            case 9:
                /**
                 *  引导高亮
                 *  引导使用编辑器订制
                 * **/
                return HighLightGuider.Instance;
            case 10:
                /**
                 *  关卡引导
                 *  ContendStage
                 * **/
                return ChapterGuider.Instance;
            case 11:
                /**
               *  相机移动
               *  ContendStage
               * **/
                return CameraMoveGuider.Instance;
            case 12:
                /**
               *  打开界面
               *  ContendStage
               * **/
                return OpenUiGuider.Instance;
            case 13:
                /**
                 *  关卡触发器引导
                  *  ContendStage
                 * **/
                return ChapterTriggerGuider.Instance;
            // Type 99 yields a real guider object, unlike unknown types, which yield null.
            case 99:
                /**
                 * 
                * 没有引导
                * **/
                return EmptyGuider.Instance;
            default:
                return null;
        }
    }

    /// <summary>
    /// Calls Dispose on ten guider classes, the ones Create returns for types 1 to 10 (except 4)
    /// and 99.
    /// </summary>
    public static void DestroyAllGuider()
    {
        LandGuider.Dispose();
        UIGuider.Dispose();
        NpcGuider.Dispose();
        PopGuider.Dispose();
        CastlePopGuider.Dispose();
        DragGuider.Dispose();
        TaskGuider.Dispose();
        HighLightGuider.Dispose();
        ChapterGuider.Dispose();
        EmptyGuider.Dispose();
    }
}
