/*
 * Colours and arranges a flag emblem built from a four-part background and a set of icon forms.
 * Background colours come from two channels, Col_bgA and Col_bgB, which SetBgPattern spreads over
 * the four parts; setting either channel re-applies the stored pattern. Icon setters act on the
 * child Form_N chosen by SetIconPattern, so the pattern must be set before sprites or colours, and
 * SetAlliFlagColor runs them in that order. Colour ids become RGB through the union_flag_colour
 * config table.
 */
using UnityEngine;




public class mLeagueFlag : MonoBehaviour {

    public Transform BgParent;
    public Transform IconParent;
    /// <summary>
    /// The last pattern numbers applied. At 0, meaning none yet, the icon setters do nothing and
    /// setting a colour channel leaves the background unchanged.
    /// </summary>
    private int CurBgPatt = 0;
    private int CurIconPatt = 0;
    public Color Col_bgA = Color.white;
    public Color Col_bgB = Color.black;

    // 背景图案 -----------------------------------------------------------------
    public void SetBgPattern(int type)
    {
        if(BgParent==null)
        {
            return;
        }
        // Stored before the switch, so a type outside 1 to 4 is still remembered but changes no
        // colours.
        CurBgPatt = type;
        // Each lookup assumes the named child exists and has a UISprite; a missing one throws.
        UISprite bgCol_1 = BgParent.FindChild("BgColor_1").GetComponent<UISprite>();
        UISprite bgCol_2 = BgParent.FindChild("BgColor_2").GetComponent<UISprite>();
        UISprite bgCol_3 = BgParent.FindChild("BgColor_3").GetComponent<UISprite>();
        UISprite bgCol_4 = BgParent.FindChild("BgColor_4").GetComponent<UISprite>();
        switch(type)
        {
            // The cases split the four parts between the channels: 1 is all A, 2 is A B A B, 3 is
            // A A B B, 4 is A B B A.
            case 1:
                bgCol_1.color = Col_bgA;
                bgCol_2.color = Col_bgA;
                bgCol_3.color = Col_bgA;
                bgCol_4.color = Col_bgA;
                break;
            case 2:
                bgCol_1.color = Col_bgA;
                bgCol_2.color = Col_bgB;
                bgCol_3.color = Col_bgA;
                bgCol_4.color = Col_bgB;
                break;
            case 3:
                bgCol_1.color = Col_bgA;
                bgCol_2.color = Col_bgA;
                bgCol_3.color = Col_bgB;
                bgCol_4.color = Col_bgB;
                break;
            case 4:
                bgCol_1.color = Col_bgA;
                bgCol_2.color = Col_bgB;
                bgCol_3.color = Col_bgB;
                bgCol_4.color = Col_bgA;
                break;
        }
    }

    Color GetColor(int type)
    {
        // Each channel is read as a string from the config row for type and parsed with
        // float.Parse, which throws on a non-numeric value; the Color constructor sets alpha to 1.
        float r = float.Parse(ConfigMgr.Instance.getValue(type, "r", "union_flag_colour"));
        float g = float.Parse(ConfigMgr.Instance.getValue(type, "g", "union_flag_colour"));
        float b = float.Parse(ConfigMgr.Instance.getValue(type, "b", "union_flag_colour"));
        Color col = new Color(r,g,b);
        return col;
    }

    // 徽标背景 颜色通道1 ------------------------------------------------------
    public void SetBgCol_A(int type)
    {
        Col_bgA = GetColor(type);
        // Re-applying the pattern pushes the new channel colour onto every part that uses it.
        SetBgPattern(CurBgPatt);
    }

    // 徽标背景 颜色通道2 -----------------------------------------------------
    public void SetBgCol_B(int type)
    {
        Col_bgB = GetColor(type);
        SetBgPattern(CurBgPatt);
    }


    public void SetAlliFlagColor(int type,string iPic_1,string iPic_2,int iCol_1,int iCol_2)
   {
        // Without an icon parent nothing is set; the background parts are never touched here.
        if (IconParent == null)
        {
            return;
        }
        // The pattern goes first because the four setters after it find their target form through
        // CurIconPatt.
        SetIconPattern(type);
        SetIconPic_A(iPic_1);
        SetIconPic_B(iPic_2);
        SetIconCol_A(iCol_1);
        SetIconCol_B(iCol_2);
   }


    // 徽标图案 -------------------------------------------------------------
    public void SetIconPattern(int type)
    { 
     // Only the child named Form_{type} stays active and every other child is hidden; if none
     // matches, all are hidden.
     for(int i=0;i<IconParent.childCount;i++)
     {
        if(IconParent.GetChild(i).name == string.Format("Form_{0}",type))
        {
          IconParent.GetChild(i).gameObject.SetActive(true);
        }
        else
        {
          IconParent.GetChild(i).gameObject.SetActive(false);
        }     
     }   
        // Recorded even when no child matched, in which case the later setters find no form and
        // skip.
        CurIconPatt = type;
    }
    
    //徽标图标 A ----------------------------------------------------------------
    public void SetIconPic_A(string sprName) 
    {              
       if(CurIconPatt != 0)
       {
            Transform curIcon = IconParent.FindChild(string.Format("Form_{0}",CurIconPatt));
            if(curIcon != null )
            {
                for(int i=0;i<curIcon.childCount;i++)
                {
                    // Every child named icon_a under the current form gets the sprite, not just
                    // the first match.
                    if(curIcon.GetChild(i).name == "icon_a")
                    {
                    curIcon.GetChild(i).GetComponent<UISprite>().spriteName = sprName;
                    }
                }
            }
       }
    }
    
    // 徽标图标 B ----------------------------------------------------------------
    public void SetIconPic_B(string sprName)
    {
      
       if(CurIconPatt != 0)
       {
            Transform curIcon = IconParent.FindChild(string.Format("Form_{0}",CurIconPatt));
            if(curIcon != null)
            {
                for(int i=0;i<curIcon.childCount;i++)
                {
                    if(curIcon.GetChild(i).name == "icon_b")
                    {
                    curIcon.GetChild(i).GetComponent<UISprite>().spriteName = sprName;
                    }
                }
            }
       }

    }

    // 徽标图标颜色   A -------------------------------------------------------------
    public void SetIconCol_A(int colType) 
    {
        if (CurIconPatt != 0)
        {
            // The colour is looked up before the form is found, so a bad colour id throws even
            // when no form exists.
            Color colA = GetColor(colType);
            Transform curIcon = IconParent.FindChild(string.Format("Form_{0}", CurIconPatt));
            if (curIcon != null)
            {
                for (int i = 0; i < curIcon.childCount; i++)
                {
                    if (curIcon.GetChild(i).name == "icon_a")
                    {
                        curIcon.GetChild(i).GetComponent<UISprite>().color =colA;
                    }
                }
            }
        }
    }
    // 徽标图标颜色   B -------------------------------------------------------------
    public void SetIconCol_B(int colType)
    {
        if (CurIconPatt != 0)
        {
            Color colA = GetColor(colType);
            Transform curIcon = IconParent.FindChild(string.Format("Form_{0}", CurIconPatt));
            if(curIcon != null)
            {
                for (int i = 0; i < curIcon.childCount; i++)
                {
                    if (curIcon.GetChild(i).name == "icon_b")
                    {
                        curIcon.GetChild(i).GetComponent<UISprite>().color = colA;
                    }
                }
            }
        }
    }


}
