/*
 * Wraps a troop entry's Transform as a UiComponent, adding no behaviour of its own.
 */
using UnityEngine;
using System.Net.NetworkInformation;

public class UiTroopItem : UiComponent
{
	public UiTroopItem(Transform trans) : base(trans)
	{
	}
}
