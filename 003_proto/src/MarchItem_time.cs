/*
 * Empty Unity component whose Start and Update do nothing.
 */
using UnityEngine;

public class MarchItem_time : MonoBehaviour
{
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
}
