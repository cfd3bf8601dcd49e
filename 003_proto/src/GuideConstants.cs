/*
 * Holds integer guide step ids as constants, plus two shared, mutable lists of step ids: Skips and
 * FreeGuideList. Start forwards an id as a Trigger-type wait-event completion.
 */
using System.Collections.Generic;

public static class GuideConstants
{
    public const int LastStep = 410;
    public const int CloseGetEquip = 480;
    public const int CloseEmpty = 540;
    public const int Research = 620;
    public const int ResearchNow = 630;
    public const int SelectCard = 637;

    public const int ZhiduYindao = 91101;
    public const int YingJobYindao = 91201;
    public const int TrapYindao = 91301;
    public const int BuildSpecYindao = 91401;
    public const int AllianceYindao1 = 91501;
    public const int AllianceYindao2 = 91601;
    public const int MagicYindao = 91701;
    public const int RelicYindao = 91801;
    public const int ThumbNailYindao = 91901;
    public const int ExpeditionYindao = 92001;
    public const int TreatArmyYindao = 92201;
    public const int MakeEquipYindao = 92301;
    public const int PrisonYindao = 92401;
    public const int CreateCityYindao = 92501;
    public const int CityOverViewYindao = 92701;
    public const int EmploybarbarianYindao = 92901;
    public const int DragonFlyYindao = 93001;
    public const int ArmyYindao = 93101;

    public const int StepHuicheng = 1402;
    public const int StepLandSpec = 1403;
    public const int GuideCommendBtn = 2804;
    public const int StepCGTribe = 226;
    public const int StepCGArmy = 3101;

    /// <summary>
    /// These static lists are public and not read-only, so any code can change the ids they hold at
    /// run time.
    /// </summary>
    public static List<int> Skips = new List<int>()
    {
        2105,
        2108,
        652,
        155,
        660,
    };

    public static List<int> FreeGuideList = new List<int>
    {
        160,
        640,
        2116,
    };

    /// <summary>
    /// The key argument is ignored. Only id is passed on, raised as a BuildCompleteType.Trigger
    /// completion through EventSysteam.
    /// </summary>
    public static void Start(string key, int id)
    {
        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Trigger, id);
    }
}
