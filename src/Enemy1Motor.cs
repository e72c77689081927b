/*
 * Sways sideways at 0.2 units per second, starting toward the side of its spawn x. It reverses
 * after 0.5 seconds and then every 2 seconds.
 */
using System;

[Serializable]
public class Enemy1Motor : Enemy0mMotor
{
    public Enemy1Motor() {
    }

    override public float EnemyStart()
    {
        itsHolizontalSpeed = 0.2f * UnityEngine.Mathf.Sign(itsTransform.position.x);
        return 0.5f;
    }

    override public float EnemyInterval()
    {
        itsHolizontalSpeed *= -1;
        return 2.0f;
    }

    override public void Main() {
    }

}
