/*
 * Moves an enemy by a horizontal and a vertical speed, with Update translating the object by them
 * every frame. Start runs a timing loop in which subclasses retune the speed. EnemyStart sets up
 * movement and returns the first delay. While each returned delay is positive, the coroutine waits
 * that long and then asks EnemyInterval for the next one. The base versions return -1, so a plain
 * instance only moves at vertical speed -1.
 */
using System;

[Serializable]
public class Enemy0mMotor : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Shared by every instance and looked up by the Player tag only while unset, so later spawns
    /// reuse it.
    /// </summary>
    public static UnityEngine.GameObject itsTarget;
    public static UnityEngine.Transform itsTargetTransform;

    protected UnityEngine.Transform itsTransform;
    protected float itsHolizontalSpeed;
    protected float itsVerticalSpeed;

    public Enemy0mMotor() {
    }

    static Enemy0mMotor() {
    }

    virtual public System.Collections.IEnumerator Start()
    {
        var theWaitTime = 0.0f;    // インターバル時間

        // ターゲット設定（オブジェクトがペイロードされていなければ実施する）
        if (!Enemy0mMotor.itsTarget) {
            Enemy0mMotor.itsTarget = UnityEngine.GameObject.FindWithTag("Player");
            Enemy0mMotor.itsTargetTransform = Enemy0mMotor.itsTarget.transform;
        }

        // 自分のトランスフォームを変数に格納する
        itsTransform = this.transform;

        // 移動スピードの初期値を保存
        itsHolizontalSpeed = 0.0f;
        itsVerticalSpeed = -1.0f;

        theWaitTime = EnemyStart();     // インターバル時間の基準を取得
        if (0 < theWaitTime) {
            yield return new UnityEngine.WaitForSeconds(theWaitTime);
            while (0 < theWaitTime) {
                theWaitTime = EnemyInterval();  // インターバル時間を取得
                if (0 < theWaitTime) {
                    yield return new UnityEngine.WaitForSeconds(theWaitTime);
                }
            }
        }
    }

    virtual public void Update()
    {
        // 自分の姿勢を変更する
        itsTransform.Translate(new UnityEngine.Vector3(itsHolizontalSpeed, itsVerticalSpeed, 0) * UnityEngine.Time.deltaTime);
    }

    virtual public float EnemyStart()
    {
        return -1.0f;
    }

    virtual public float EnemyInterval()
    {
        return -1.0f;
    }

    virtual public void Main() {
    }

}
