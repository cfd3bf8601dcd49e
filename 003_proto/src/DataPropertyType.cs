public enum DataPropertyType
{
	/// <summary>
	/// Implicit values: OfflineNtfType 0, BulltinDataType 1, DKLSType 2. Inserting a member shifts
	/// the ones after it.
	/// </summary>
	OfflineNtfType			//离线邮件提醒
        ,BulltinDataType		//公告
        ,DKLSType			//邓克受难项目服务公告(聊天类型)
};
