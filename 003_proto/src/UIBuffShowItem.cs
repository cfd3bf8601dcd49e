/*
 * Shows one buff or debuff with its localized name, a fill bar and a remaining-time label,
 * counting down once per second. When time runs out it stops the countdown, asks the parent UIGrid
 * to reposition and destroys itself.
 */
using UnityEngine;

public class UIBuffShowItem : MonoBehaviour {

	UISprite m_spr;
	float ts;
	float m_leftTime;			//剩余时间
	float m_totalTime;		
	UILabel m_time;
	UISlider m_bar;
	public void Init(int id,int lefttime,int totaltime,float _runTime,bool isDeBuff)
	{
		transform.FindChild ("lbl_name").GetComponent<UILabel> ().text = I18N.T(FGetTableValue.Get_magic_skill_Str(id, "key_name"));
		if(isDeBuff)
		{
			transform.FindChild("bg_pic").GetComponent<UISprite>().spriteName = "Pro_Violet_BUFF";
		}
		m_time = transform.FindChild ("lbl_time").GetComponent<UILabel> ();
		m_bar = GetComponent<UISlider>();
		// Subtracts the time since _runTime. For example, lefttime 30 with _runTime 12 s ago gives
		// 18, so the bar starts at 18/30 = 0.6.
		m_leftTime =lefttime - (Time.time - _runTime);
		m_totalTime = totaltime;
		
		m_bar.value = m_leftTime / m_totalTime;
		InvokeRepeating ("Update_Fill", 1.0f, 1.0f);
	}

	//更新bar 显示
	void Update_Fill()
	{
		if (m_leftTime > 0) {
			// Counts down in whole seconds from a possibly fractional start: 0.4 becomes -0.6
			// (shown as 0), and the next tick removes the item.
			m_leftTime-=1;
		}else{
			CancelInvoke("Update_Fill");
			transform.parent.gameObject.GetComponent<UIGrid>().Reposition();
			transform.DestroyObj();
			
		}
		//剩余时间转换成百分比 来显示过度条
		m_bar.value = m_leftTime / m_totalTime;
		UnityEngineExtends.Convert_time ((int)m_leftTime, m_time);
	}
}
