/*
 * Plain record for a collectable map point: ids, grid position, names, type and scene transform.
 */
using UnityEngine;
using proto.new_message;

public class CollInfo
{
    public int ID;
    public int kingid;
    public Vctor2 PosId;
    public string cName;
    public string cPos;
    public CollectType cType;
    public Transform collObj;
}
