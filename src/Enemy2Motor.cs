/*
 * Drifts toward x = 0 at 1 unit per second. It reverses first after a random 0.5 to 3.5 seconds,
 * then every 3 seconds.
 */
using System;

[Serializable]
public class Enemy2Motor : Enemy0mMotor
{
    public Enemy2Motor() {
    }

    override public float EnemyStart()
    {
        itsHolizontalSpeed = -UnityEngine.Mathf.Sign(itsTransform.position.x);
        return UnityEngine.Random.Range(0.5f, 3.5f);
    }

    override public float EnemyInterval()
    {
        itsHolizontalSpeed *= -1;
        return 3.0f;
    }

    override public void Main() {
    }

}
