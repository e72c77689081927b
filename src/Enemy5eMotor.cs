/*
 * Sets a vertical speed of -1.2 and a sideways speed whose sign is opposite to the target's x
 * offset, without touching the spin. Each later EnemyUpdate shrinks that speed by 0.5%, or cuts it
 * to ±0.01 past |x| = 21.
 */
using System;

[Serializable]
public class Enemy5eMotor : Enemy0sMotor
{
    public Enemy5eMotor() {
    }

    override public void EnemyStart()
    {
        itsVerticalSpeed = -1.2f;
    }

    override public void EnemyUpdate()
    {
        if (itsHolizontalSpeed == 0) {
            // For example, target x 0 and own x 5 give 5.5; a zero gap keeps the speed at 0, so
            // this branch repeats on the next call.
            itsHolizontalSpeed = (Enemy0sMotor.itsTargetTransform.position.x - itsTransform.position.x) * -1.1f;
        }
        else if (UnityEngine.Mathf.Abs(itsTransform.position.x) > 21) {
            itsHolizontalSpeed = UnityEngine.Mathf.Sign(itsHolizontalSpeed) * 0.01f;
        }
        else {
            itsHolizontalSpeed *= 0.995f;
        }
    }

    override public void Main() {
    }

}
