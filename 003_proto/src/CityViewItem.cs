/*
 * Keeps a city's name and id from SetInfo and raises the city rename event with them when the
 * rename button is clicked.
 */
using UnityEngine;

public class CityViewItem : MonoBehaviour {

  string CityName = string.Empty;
  int CityID;
  public GameObject ReNameButton;
  
  void Awake()
  {
    if (ReNameButton)
      UIEventListener.Get(ReNameButton.transform).onClick = ReNameButtonFunc;
    else
      Log.ETag("build", "ReNameButton is null");
  }

  void ReNameButtonFunc()
  {
    // Sends the values from the last SetInfo call; before any call, these are an empty name and id
    // 0.
    EventSysteam.Raise_CityOpen_CityReName(CityName, CityID);
  }

  public void SetInfo(string m_cityName, int m_CityID)
  {
    CityName = m_cityName;
    CityID = m_CityID;
  }
}
