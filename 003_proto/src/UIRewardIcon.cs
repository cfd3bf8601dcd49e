/*
 * Sets up a reward icon under the child named by the item's sprite_name and that child's Box
 * frame. Magic items are only switched on. Other items take their sprite, quality frame and count
 * from the config row, and any exception is logged and reported instead of thrown. Init_Icon_Color
 * tints both sprites afterwards.
 */
using UnityEngine;


public class UIRewardIcon : MonoBehaviour
{
	UISprite spr_con;
    UISprite spr_con_box;

	public void Init_Icon(Materialitem _info)
	{
		spr_con = transform.FindChild(_info.sprite_name).GetComponent<UISprite>();
        spr_con_box = transform.FindChild(_info.sprite_name + "/" + "Box").GetComponent<UISprite>();
        spr_con.gameObject.SetActive(true);
        if (_info.sprite_name == "spr_magic")
        {
            return;
        }
        var line = ConfigMgr.Instance.getLine(_info.Matial_id, _info.table_name);

		// Items with id 6 or lower use the icon_show column, and higher ids use icon.
		try
		{
			//改为读一个icon,老的象素道具和现在的道具是混在一起的只能这样读
			if (_info.Matial_id <= 6)
			{
				spr_con.GetComponent<UISprite>().spriteName = line["icon_show"];
			}
			else
			{
				spr_con.GetComponent<UISprite>().spriteName = line["icon"];
			}

		    // The quality frame and count are set only when the row has a rare column.
		    if (line.ContainsKey("rare"))
		    {
                spr_con_box.GetComponent<UISprite>().spriteName = Utils.GetQ(line["rare"]);
                Utils.CreateItemCount(spr_con_box, line);
		    }

		}
		catch (System.Exception ex)
		{
			Log.E("异常错误的id 为{0}",_info.Matial_id);
			GalveniaSDK.ReportException(ex, string.Format("UIRewardIcon 异常错误的id 为{0}", _info.Matial_id));
		}
	}

	public void Init_Icon_Color(Materialitem _info,Color _color)
	{
		Init_Icon(_info);
		if (spr_con != null)
		{
            // Both sprites are assumed found once spr_con is set, since both are looked up
            // together.
            spr_con_box.color = _color;
			spr_con.color = _color;
		}
	}
}
