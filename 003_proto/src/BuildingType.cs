/// <summary>
/// 建筑类型
/// </summary>
public enum BuildingType
{
	/// <summary>
	/// Values are set explicitly; 19 to 24 have no comment of their own and are named after
	/// resources.
	/// </summary>
	btype_none        =0,
	btype_core        =1,//主城
	btype_institute   =2,//学院
	btype_school      =3,//学校
	btype_storage     =4,//储量（仓库）
	btype_barracks    =5,//兵营
	btype_armory      =6,//军械库
	btype_hospital    =7,//医院
	btype_magic       =8,//魔法塔
	btype_business    =9,//商会
	btype_cloister    =10,//魔法学院
	btype_tavern      =11,//酒馆
	btype_wall        =12,//城墙
	btype_embassy     =13,//大使馆
	btype_hardware_store=14,//铁匠铺
	btype_watchtower  =15,//了望塔
	btype_prison      =16,//监狱
	btype_altar       =17,//祭坛
	btype_treasury    =18,//国库
	btype_gold_ore    =19,
	btype_food        =20,
	btype_silver      =21,
	btype_wood        =22,
	btype_stone       =23,
	btype_iron        =24,
    /// <summary>
    /// The three special buildings take the numbers 25 to 27 next to each other.
    /// </summary>
    btype_special1= 25, //特殊建筑
    btype_special2 = 26, //特殊建筑
    btype_special3 = 27,    //特殊建筑
    btype_sign= 28, //签到
	/// <summary>
	/// workshop is the highest value, at 29.
	/// </summary>
	btype_workshop = 29, //船坞
};
