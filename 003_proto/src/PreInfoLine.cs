/*
 * Holds the two labels of one attribute line on a job-post card.
 */
using UnityEngine;

public class PreInfoLine : MonoBehaviour
{

    public UILabel PreInfoTitle;
    public UILabel ProIndovalue;
}
