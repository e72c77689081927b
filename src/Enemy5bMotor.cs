/*
 * Zigzags sideways at 1 unit per second. It starts outward from x = 0, flips after 0.25 seconds,
 * then flips every 0.5 seconds for the rest of the object's life.
 */
using System;

[Serializable]
public class Enemy5bMotor : Enemy0sMotor
{
    public Enemy5bMotor() {
    }

    override public void EnemyStart()
    {
        itsHolizontalSpeed = UnityEngine.Mathf.Sign(itsTransform.position.x);
        StartCoroutine(MoveSequence());
    }

    override public System.Collections.IEnumerator MoveSequence()
    {
        yield return new UnityEngine.WaitForSeconds(0.25f);

        while (true) {
            itsHolizontalSpeed *= -1.0f;
            yield return new UnityEngine.WaitForSeconds(0.5f);
        }
    }

    override public void Main() {
    }

}
