/*
 * Sets a vertical speed of -1.2 and a sideways speed whose sign is opposite to the target's x
 * offset. It then damps that speed on each EnemyUpdate, cutting it to ±0.01 past |x| = 21;
 * itsSpinSpeed is 720 times the first sideways speed.
 */
using System;

[Serializable]
public class Enemy5dMotor : Enemy0sMotor
{
    public Enemy5dMotor() {
    }

    override public void EnemyStart()
    {
        itsVerticalSpeed = -1.2f;
    }

    override public void EnemyUpdate()
    {
        if (itsHolizontalSpeed == 0) {
            // For example, target x 0 and own x -2 give -2.2 and a spin of -1584; a zero gap
            // leaves the speed at 0, so this runs again on the next call.
            itsHolizontalSpeed = (Enemy0sMotor.itsTargetTransform.position.x - itsTransform.position.x) * -1.1f;
            itsSpinSpeed = 720 * itsHolizontalSpeed;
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
