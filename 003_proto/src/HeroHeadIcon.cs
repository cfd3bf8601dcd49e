/*
 * Each head icon hides its side sprite on Awake and listens to a shared click event. Clicking one
 * raises that event with its HeroID, so the side sprite shows only on the icon whose HeroID
 * matches and hides on all others.
 */
using UnityEngine;

public class HeroHeadIcon : MonoBehaviour
{
    public int HeroID;
    public UISprite IconSide;

    void Awake()
    {
        IconSide.gameObject.SetActive(false);
        EventSysteam.HeroHeadIconOnClick += HeroHeadIconOnClickFunc;
    }

    public void OnDestroy()
    {
        EventSysteam.HeroHeadIconOnClick -= HeroHeadIconOnClickFunc;
    }

    void HeroHeadIconOnClickFunc(int id)
    {
        if (id == HeroID)
        {

            Debug.Log("HeroID=" + HeroID);
            IconSide.gameObject.SetActive(true);
        }
        else
        {
            IconSide.gameObject.SetActive(false);
        }

    }

    void OnClick()
    {
        EventSysteam.RaiseHeroHeadIconOnClick(HeroID);
        Debug.Log("OnClick HeroID=" + HeroID);
    }
}
