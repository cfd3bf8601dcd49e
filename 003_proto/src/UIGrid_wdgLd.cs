/*
 * Lays out a vertical stack of grid sections. Each AsUIEleme works out its own height from cell
 * height times item count plus a header height, and AsUIWidget places the sections top-down from
 * FristTab_Y. SetElemeBGWidth must run on each section before Updata_ElemePos.
 */
using UnityEngine;
using System.Collections.Generic;

public class AsUIEleme : MonoBehaviour
{
    public int UIGrid_CellHeight;
    public int ElemeTopHeight;
    public int ItemCount;
    public int NextElemePosY;

    public void SetElemeBGWidth()
    {
        // For example, cells of 80 with 3 items and a header of 50 give NextElemePosY = 290.
        int BGHeight = UIGrid_CellHeight * ItemCount;
        NextElemePosY = BGHeight + ElemeTopHeight;
    }

	public void Inst(int CellHeight, int m_ElemeTopHeight, int m_ItemCount)
	{
		UIGrid_CellHeight = CellHeight;
		ElemeTopHeight = m_ElemeTopHeight;
		ItemCount = m_ItemCount;
	}
}

public class AsUIWidget : MonoBehaviour
{
    public List<AsUIEleme> Elemegroup = new List<AsUIEleme>();
    public float FristTab_Y;
    float CurrentPosY;
    public void Updata_ElemePos()
    {
        for (int i = 0; i < Elemegroup.Count; i++)
        {
            if (i == 0)
            {
                CurrentPosY = FristTab_Y;
            }
            else
            {
                // Each section sits below the previous one by that section's NextElemePosY. With
                // FristTab_Y 0 and a first height of 290, the second section lands at y = -290.
                CurrentPosY -= Elemegroup[i - 1].NextElemePosY;
            }

            Elemegroup[i].transform.localPosition = new Vector3(0, CurrentPosY, 0);
        }
    }
}
