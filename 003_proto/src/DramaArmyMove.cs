/*
 * Moves this object's local position toward one of three fixed points, chosen by direction, at 22
 * units per second while IsMove is set.
 */
using UnityEngine;

public class DramaArmyMove : MonoBehaviour {

    public int direction;

    public bool IsMove;

    private float speed=22;

    Vector3 left_target = new Vector3(20, 0, -25);

    Vector3 right_target = new Vector3(-20, 0, -25);

    Vector3 button_target = new Vector3(0, 0, 35);

	// Update is called once per frame
	void Update () {
        if (IsMove)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, getdirection(direction), Time.deltaTime * speed);
        }
	}


    Vector3 getdirection(int m_direction)
    {
        Vector3 vec = new Vector3();

        if (m_direction == (int)DramaArmyMoveDirection.Left)
        {
            return left_target;
        }
        else if (m_direction == (int)DramaArmyMoveDirection.Right)
        {
            return right_target;
        }
        else if (m_direction == (int)DramaArmyMoveDirection.Button)
        {
            return button_target;
        }

        // Any direction other than Left, Right or Button yields the zero vector, so the object
        // heads to its local origin.
        return vec;

    }


}
