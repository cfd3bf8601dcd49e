/*
 * Builds the hero property list. Each outer entry becomes a section cloned from HeroProperty_Item
 * under ScrollView; its title and description come from the hero_attribute row of its first
 * property key, and it is then filled, sized and tracked in _elemegroup. Group key 1 is split into
 * the properties listed in the current hero's job attributes and the rest, which are shown in
 * grey. The sections are then stacked downward from FristTabY. Dispose disposes each tracked
 * section and empties the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class UiAnomalyheightWidget : UiComponent
{
    private const float FristTabY = 250f; // ＦristTab　ｙ轴起始坐标

    private readonly Transform _prefab;
    private readonly Transform _itemParent;

    private float _currentPosY;
    private readonly List<UiAnomalyheightEleme> _elemegroup = new List<UiAnomalyheightEleme>();

    public UiAnomalyheightWidget(Transform trans) : base(trans)
	{
        _prefab = GetChild("HeroProperty_Item");
        _itemParent = GetChild("ScrollView");
    }

	public override void Dispose()
	{
		base.Dispose();

		if (_elemegroup != null)
		{
			for (int i = 0, imax = _elemegroup.Count; i < imax; ++i)
			{
				_elemegroup[i].Dispose();
			}
			_elemegroup.Clear();
		}
	}

    public void StartCreatItem(Dictionary<int, Dictionary<string, int>> elemeInfoGroup)
    {
        // Worked out once per call, for whichever hero is current at that moment.
        var heroPro = GetHeroJobAllpro(HeroMgr.Instance.CurrentHeroID);

        var hasHeroPro = new Dictionary<string, int>();
        var noHeroPro = new Dictionary<string, int>();

        foreach (var item in elemeInfoGroup)
        {
            var tempItem = _prefab.InstantiateObj();

            if (tempItem == null)
            {
                Log.ETag("assets", "属性项预制克隆失败");
                // A failed clone skips the whole entry, so that group gets no section.
                continue;
            }
            UIUsefulTool.SetGridChild(tempItem, _itemParent);

            var tempEleme = new UiAnomalyheightEleme(tempItem);
            //#注意：这里的拼接字符串是加载表格使用
            var propFirst = item.Value.FirstOrDefault();
            var keyTitle = ConfigMgr.Instance.getValue(propFirst.Key, "key_name", "hero_attribute");
            var keyDesc = ConfigMgr.Instance.getValue(propFirst.Key, "explain", "hero_attribute");
            tempEleme.SetTitleAndInfo(keyTitle, keyDesc);

            if (item.Key != 1)
            {
                tempEleme.StartCreatItem(item.Value);
            }
            else
            {
                // The two dictionaries are reused across entries, so they are cleared before each
                // split.
                hasHeroPro.Clear();
                noHeroPro.Clear();

                foreach (var t in item.Value)
                {
                    if (heroPro.Contains(t.Key))
                    {
                        hasHeroPro.Add(t.Key, t.Value);
                    }
                    else
                    {
                        noHeroPro.Add(t.Key, t.Value);
                    }
                }
                tempEleme.CreatItemAndSetJobPropertyColor(hasHeroPro, noHeroPro);
            }

            tempEleme.SetElemeBgWidth();
            _elemegroup.Add(tempEleme);
        }
        
        // Restacks once after all sections exist, while the single-section overload restacks on
        // every call.
        Updata_ElemePos();
    }

    /// <summary>
    /// Appends a section with a single row. Its title and description keys are localized inside
    /// SetTitleAndInfo.
    /// </summary>
    public void StartCreatItem(string keyTitle, string keyDesc, string keyPropName, string propValue)
    {
        var tempItem = _prefab.InstantiateObj();
        if (tempItem == null)
        {
            Log.ETag("assets", "英雄属性预制项克隆失败");
            return;
        }

        tempItem.transform.parent = _itemParent.transform;
        tempItem.transform.localScale = Vector3.one;
        tempItem.transform.localPosition = Vector3.zero;


        var tempEleme = new UiAnomalyheightEleme(tempItem);
        tempEleme.SetTitleAndInfo(keyTitle, keyDesc);
        tempEleme.StartCreatItem(keyPropName, propValue);
        tempEleme.SetElemeBgWidth();
        _elemegroup.Add(tempEleme);

        Updata_ElemePos();

    }

    private List<string> GetHeroJobAllpro(int heroId)
    {
        var jobPro = new List<string>();
        var mList = HeroMgr.Instance.GetJobByHeroID(heroId);
        for (var i = 0; i < mList.Count; i++)
        {
            var jobId = mList[i];
            // Jobs with id 4 or more read "attribute" and the rest read "attribute_cz". The value
            // is split on '|', e.g. "atk|def" yields "atk" and "def".
            var jobAttr = jobId >= 4 ? "attribute" : "attribute_cz";
            var jobAttribute = ConfigMgr.Instance.getValue(jobId, jobAttr, "hero_job");
            if (!string.IsNullOrEmpty(jobAttribute))
                jobPro.AddRange(jobAttribute.Split('|'));
        }

        return jobPro;
    }

    void Updata_ElemePos()
    {
        for (int i = 0, imax = _elemegroup.Count; i < imax; i++)
        {
            if (i == 0)
            {
                _currentPosY = FristTabY;
            }
            else
            {
                // Example: with FristTabY 250 and a first section whose NextElemePosY is 264, the
                // second section sits at -14.
                _currentPosY -= _elemegroup[i - 1].NextElemePosY;
            }

            _elemegroup[i].UpdatePosition(new Vector3(0, _currentPosY, 0));
        }
    }
}
