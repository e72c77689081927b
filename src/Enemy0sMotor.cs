using System;

/// <summary>
/// Base of the star motors (Enemy5b-5e, 5x): moves in world space and spins about z, so a spinning
/// enemy still falls straight.
/// </summary>
[Serializable]
public class Enemy0sMotor : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Shared by all star motors; Unity's null check finds the player again after it is gone.
    /// </summary>
    public static UnityEngine.GameObject itsTarget;
    public static UnityEngine.Transform itsTargetTransform;

    protected UnityEngine.Transform itsTransform;
    protected float itsHolizontalSpeed;
    protected float itsVerticalSpeed;
    protected float itsSpinSpeed;

    public Enemy0sMotor() {
    }

    static Enemy0sMotor() {
    }

    virtual public void Start()
    {
        // ターゲット設定（オブジェクトがペイロードされていなければ実施する）
        if (!Enemy0sMotor.itsTarget) {
            Enemy0sMotor.itsTarget = UnityEngine.GameObject.FindWithTag("Player");
            Enemy0sMotor.itsTargetTransform = Enemy0sMotor.itsTarget.transform;
        }

        // 自分のトランスフォームを変数に格納する
        itsTransform = this.transform;

        // 移動スピードと回転スピードの初期値を保存
        itsHolizontalSpeed = 0.0f;
        itsVerticalSpeed = -1.0f;
        itsSpinSpeed = 0.0f;

        EnemyStart();
    }

    /// <summary>
    /// Moves by (horizontal, vertical) per second in world space and spins itsSpinSpeed degrees per
    /// second about z.
    /// </summary>
    virtual public void Update()
    {
        EnemyUpdate();
        itsTransform.Translate(new UnityEngine.Vector3(itsHolizontalSpeed, itsVerticalSpeed, 0) * UnityEngine.Time.deltaTime, UnityEngine.Space.World);
        itsTransform.Rotate(0, 0, itsSpinSpeed * UnityEngine.Time.deltaTime);
    }

    virtual public void EnemyStart()
    {
    }

    virtual public void EnemyUpdate()
    {
    }

    virtual public System.Collections.IEnumerator MoveSequence()
    {
        yield break;
    }

    virtual public void Main() {
    }

}
