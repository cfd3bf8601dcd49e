/*
 * Places a level label over a map object, plus a name label for castles. The label takes the x and
 * z of the given object's parent at a fixed height, tilted 80 degrees about x and scaled by 15.
 * InitNongTian sets only the level, leaving m_Name unassigned.
 */
using UnityEngine;

public class MCastleLableItem : MonoBehaviour {
    private UILabel m_lv;
    private UILabel m_Name;

    public void InitCastle(string name,int lv,GameObject go)
    {
        transform.position = new Vector3(go.transform.parent.position.x, 1.6936624f, go.transform.parent.position.z);
        transform.localRotation = Quaternion.Euler(80.0f, 0.0f, 0.0f);
        transform.localScale = new Vector3(15f, 15f, 1f);

        m_lv = transform.FindChild("Lv").GetComponent<UILabel>();
        m_Name = transform.FindChild("LName").GetComponent<UILabel>();

        m_lv.text = lv.ToString();
        m_Name.text = name;

    }

    public void InitNongTian(int lv, GameObject go)
    {
        transform.position = new Vector3(go.transform.parent.position.x, 1.6936624f, go.transform.parent.position.z);
        transform.localRotation = Quaternion.Euler(80.0f, 0.0f, 0.0f);
        transform.localScale = new Vector3(15f, 15f, 1f);

        m_lv = transform.FindChild("Lv").GetComponent<UILabel>();
        m_lv.text = lv.ToString();
    }
}
