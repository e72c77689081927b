/*
 * Spawns one wave and then removes itself. After a 2 second pause it drops one enemy per second
 * for four phases of itsPeriodTime spawns each. After 10 more seconds it places two itsEnemy5
 * copies side by side, then destroys its own object a second later.
 */
using System;

[Serializable]
public class EnemyMotherAction : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject itsEnemy1;
    public UnityEngine.GameObject itsEnemy2;
    public UnityEngine.GameObject itsEnemy3;
    public UnityEngine.GameObject itsEnemy4;
    public UnityEngine.GameObject itsEnemy5;
    public int itsPeriodTime;

    public EnemyMotherAction() {
    }

    virtual public System.Collections.IEnumerator Start()
    {
        var thePeriodCounter = 0;
        var theLoopCounter = 0;

        var theEnemy = new UnityEngine.GameObject[4];
        var theEnemyIndex = 0;
        UnityEngine.Vector3 thePosition;
        var theCenterX = 0.0f;
        var theDifferenceX = 0.0f;

        theEnemy[0] = itsEnemy1;	// 束になって襲ってくるU字磁石
        theEnemy[1] = itsEnemy2;	// 磁性のある隕石1
        theEnemy[2] = itsEnemy3;	// 磁性のある隕石2
        theEnemy[3] = itsEnemy4;	// 磁性のある隕石3

        yield return new UnityEngine.WaitForSeconds(2.0f);

        for (thePeriodCounter = 0; thePeriodCounter < 4; thePeriodCounter++) {

            for (theLoopCounter = 0; theLoopCounter < itsPeriodTime; theLoopCounter++) {
                // Phase p picks from the first p + 1 prefabs: the floor of a float from 0 to p +
                // 0.9 is 0 to p, so phase 0 only spawns itsEnemy1 and phase 3 any of the four.
                theEnemyIndex = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.Range(0, thePeriodCounter + 0.9f));
                // Integer Random.Range(-19, 19) yields x from -19 to 18.
                thePosition = new UnityEngine.Vector3(UnityEngine.Random.Range(-19, 19), 30.2f, 0);
                UnityEngine.Object.Instantiate(theEnemy[theEnemyIndex], thePosition, UnityEngine.Quaternion.identity);
                yield return new UnityEngine.WaitForSeconds(1.0f);
            }
        }

        yield return new UnityEngine.WaitForSeconds(10.0f);

        // For example, center 2 and difference 5 place the pair at x -3 and 7; the gap between
        // them always lies between 7.2 and 19.2.
        theCenterX = UnityEngine.Random.Range(-10, 10);
        theDifferenceX = UnityEngine.Random.Range(3.6f, 9.6f);
        thePosition = new UnityEngine.Vector3(theCenterX - theDifferenceX, 31.5f, 0);
        UnityEngine.Object.Instantiate(itsEnemy5, thePosition, UnityEngine.Quaternion.identity);
        thePosition = new UnityEngine.Vector3(theCenterX + theDifferenceX, 31.5f, 0);
        UnityEngine.Object.Instantiate(itsEnemy5, thePosition, UnityEngine.Quaternion.identity);

        UnityEngine.Object.Destroy(this.gameObject, 1.0f);
    }

    virtual public void Main() {
    }

}
