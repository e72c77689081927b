/*
 * Heads left if a 40 unit ray to its right hits a collider and right otherwise. It then reverses
 * after 0.5 seconds and every 3 seconds after that.
 */
using System;

[Serializable]
public class Enemy5aMotor : Enemy0mMotor
{
    public Enemy5aMotor() {
    }

    override public float EnemyStart()
    {
        itsHolizontalSpeed = UnityEngine.Physics.Raycast(itsTransform.position, UnityEngine.Vector3.right, 40) ? -1 : 1;
        return 0.5f;
    }

    override public float EnemyInterval()
    {
        itsHolizontalSpeed *= -1;
        return 3.0f;
    }

    override public void Main() {
    }

}
