/*
 * Wanders sideways at 0.5 units per second and, on checks once per second, turns back toward the
 * middle once |x| exceeds 20.
 */
using System;

[Serializable]
public class Enemy3Motor : Enemy0mMotor
{
    public Enemy3Motor() {
    }

    override public float EnemyStart()
    {
        // Integer Random.Range(-1, 1) returns -1 or 0, and Mathf.Sign(0) is 1, so the speed is
        // -0.5 or 0.5.
        itsHolizontalSpeed = 0.5f * UnityEngine.Mathf.Sign(UnityEngine.Random.Range(-1, 1));
        return 1.0f;
    }

    override public float EnemyInterval()
    {
        var theHolizontalPos = itsTransform.position.x;
        if (20 < UnityEngine.Mathf.Abs(theHolizontalPos))
            itsHolizontalSpeed = -0.5f * UnityEngine.Mathf.Sign(theHolizontalPos);
        return 1.0f;
    }

    override public void Main() {
    }

}
