using UnityEngine;
using Data;
using Zalvevex_IIR;
using Zalvevex_IIR_MessageProtoStruct;
using System.Net.NetworkInformation;
using proto.common;
using proto.client_message;

/// <summary>
/// Empty wrapper over UiComponent bound to a troop item transform.
/// </summary>
public class UiTroopItem : UiComponent
{
	public UiTroopItem(Transform trans) : base(trans)
	{
	}
}
