public enum GuideElementType {
	/// <summary>
	/// Values 0 to 3 tell where a guide element lives.
	/// </summary>
	InMainMenu =0,//主菜单UI界面上的元素
	InAlliane =1,//联盟界面上的元素
	InKingdom =2,//王国场景中的元素
	
	InUi =3,//通用窗口上的元素
}
