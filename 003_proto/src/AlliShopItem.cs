/*
 * Unity component whose Start and Update methods are empty.
 */
using UnityEngine;

public class AlliShopItem : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
