/*
 * Runs a short-lived enemy. Particle hits are ignored during a 0.5 second shield, and after that
 * each one costs one life. The Start coroutine explodes it after itsEnergy more seconds, while
 * reaching zero life explodes it at once. Only the life-loss case is reported to GameScoreCounter.
 */
using System;

[Serializable]
public class EnemyStarControl : UnityEngine.MonoBehaviour
{
    public int itsLevel;    // 難易度
    public int itsLife;     // 体力
    public float itsEnergy; // 継続時間（衝突による体力は設定無視）
    public UnityEngine.GameObject itsExplosion;// 爆発エフェクト
    public UnityEngine.GameObject itsBom;    // 自爆音

    /// <summary>
    /// Static and found again by the GameWorld tag whenever it is unset or destroyed.
    /// </summary>
    public static GameScoreCounter itsGameScoreCounter;
    private UnityEngine.Transform itsTransform;
    private int itsStatus;      // -1: 進行, 0: 消滅, 1: 衝突, 2: 自壊
    private bool itsShield;     // 初期バリア

    public EnemyStarControl() {
    }

    static EnemyStarControl() {
    }

    virtual public void Awake()
    {
        // 自分のトランスフォームを変数に格納する
        itsTransform = this.transform;

        itsStatus = 0;
        itsShield = true;
    }

    virtual public System.Collections.IEnumerator Start()
    {
        yield return new UnityEngine.WaitForSeconds(0.5f);	// 初期バリアの時間（0.5sec）
        itsShield = false;

        yield return new UnityEngine.WaitForSeconds(itsEnergy);
        UnityEngine.Object.Instantiate(itsBom, itsTransform.position, UnityEngine.Quaternion.identity);      // 自爆音
        UnityEngine.Object.Instantiate(itsExplosion, itsTransform.position, UnityEngine.Quaternion.identity);// 爆発エフェクト

        // Leaves itsStatus at 0, so this timed expiry is not scored.
        UnityEngine.Object.Destroy(itsTransform.gameObject);
    }

    virtual public void Update()
    {
        if (itsLife < 1) {
            // Stops the Start timer so that its own explosion and effects cannot also run before
            // the object is gone.
            StopAllCoroutines();

            itsStatus = 2;
            UnityEngine.Object.Instantiate(itsBom, itsTransform.position, UnityEngine.Quaternion.identity);      // 自爆音
            UnityEngine.Object.Instantiate(itsExplosion, itsTransform.position, UnityEngine.Quaternion.identity);// 爆発エフェクト

            UnityEngine.Object.Destroy(itsTransform.gameObject);
        }
    }

    virtual public void OnParticleCollision(UnityEngine.GameObject other)
    {
        if (!itsShield) itsLife -= 1;
    }

    virtual public void OnDestroy()
    {
        if (!EnemyStarControl.itsGameScoreCounter)
            EnemyStarControl.itsGameScoreCounter = UnityEngine.GameObject.FindWithTag("GameWorld").GetComponent<GameScoreCounter>();
        // Only status 2 from Update is ever positive here, so only kills reach the score counter.
        if (0 < itsStatus) EnemyStarControl.itsGameScoreCounter.EnemyDestroyd(itsLevel, itsTransform.position.y, itsStatus);
    }

    virtual public void Main() {
    }

}
