/*
 * Holds equipment lists grouped by change, addition and deletion.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

public class EquipEventContext
{
    public List<EquipmentInfo> ChangeList;
    public List<EquipmentInfo> AddList;
    public List<EquipmentInfo> DeleteList;
}
