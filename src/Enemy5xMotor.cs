/*
 * Picks a random vertical speed of 3 or 4. On the first EnemyUpdate it moves sideways toward the
 * target's side at speed 2 or 3, with itsSpinSpeed of the opposite sign. After that it lowers the
 * vertical speed by 0.05 per call.
 */
using System;

[Serializable]
public class Enemy5xMotor : Enemy0sMotor
{
    public Enemy5xMotor() {
    }

    override public void EnemyStart()
    {
        itsVerticalSpeed = UnityEngine.Random.Range(3, 5);
    }

    override public void EnemyUpdate()
    {
        if (itsHolizontalSpeed == 0) {
            if (0 < Enemy0sMotor.itsTargetTransform.position.x - itsTransform.position.x) {
                itsHolizontalSpeed = UnityEngine.Random.Range(2, 4);
                itsSpinSpeed = -360;
            }
            else {
                // Integer Random.Range(-3, -1) gives -3 or -2, just as Range(2, 4) above gives 2
                // or 3.
                itsHolizontalSpeed = UnityEngine.Random.Range(-3, -1);
                itsSpinSpeed = 360;
            }
        }
        else
            itsVerticalSpeed -= 0.05f;
    }

    override public void Main() {
    }

}
