/*
 * Starts drifting left or right at 0.3 units per second, then every 2 seconds re-aims its sideways
 * drift toward the shared target's x.
 */
using System;

[Serializable]
public class Enemy4Motor : Enemy0mMotor
{
    public Enemy4Motor() {
    }

    override public float EnemyStart()
    {
        itsHolizontalSpeed = 0.3f * UnityEngine.Mathf.Sign(UnityEngine.Random.Range(-1, 1));
        return 1.0f;
    }

    override public float EnemyInterval()
    {
        itsHolizontalSpeed = 0.3f * UnityEngine.Mathf.Sign(Enemy0mMotor.itsTargetTransform.position.x - itsTransform.position.x);
        return 2.0f;
    }

    override public void Main() {
    }

}
