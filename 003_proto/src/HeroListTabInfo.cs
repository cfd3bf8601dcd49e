using UnityEngine;

/// <summary>
/// Tab for one city in the hero list: city name, maximum hero count and current hero count.
/// </summary>
public class HeroListTabInfo : MonoBehaviour {

    public UILabel CityName;//城市名
    public UILabel HeroMaxNum;//最大武将数
    public UILabel HeroCurNum;//当前武将数

	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
