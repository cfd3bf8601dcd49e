/*
 * Contract for an item that sets itself up from a single integer id through Init.
 */
using UnityEngine;

public interface   IAreaNodeShopItem
{

    void Init(int id);

}
