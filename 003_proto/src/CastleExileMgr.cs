/*
 * Shows a ruins sprite for the castle at pos, then 8 seconds later puts out any fire on that
 * land's map object, removes its kingdom building and sets the land's alliance to 0.
 */
using UnityEngine;

public class CastleExileMgr : MonoBehaviour  {

    private Vctor2 pos;

    public void Init(Vctor2 vec)
    {
        pos = vec;
       
        var sprite = transform.FindChild("sprite").GetComponent<UISprite>();

        sprite.spriteName = "City_Ruins";
        sprite.gameObject.SetActive(true);
       
        Invoke("Delete_Castle",8f);
    }

    void Delete_Castle()
    {
    if (KindomSceneMgr.Instance.m_Kland_Dic.ContainsKey(pos) && KindomSceneMgr.Instance.m_Kland_Dic[pos] !=null)
      {  
        KindomSceneMgr.Instance.m_Kland_Dic[pos].Delete_Fire_Now();    
      }

    KindomSceneMgr.Instance.RemoveKingDomBuild(pos);
    KindomSceneMgr.Instance.Set_Land_To_Alliance(pos, 0);
    }

}
