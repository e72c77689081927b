/*
 * Tracks a tentacle enemy's life, and any trigger contact removes it. It takes double damage from
 * particles once it has no parent and explodes at zero life. Starting at status -1 lets OnDestroy
 * skip scoring unless the end was a cannon contact (1), a detached contact (0) or a kill (2).
 */
using System;

[Serializable]
public class EnemyTentacleControl : UnityEngine.MonoBehaviour
{
    public int itsLevel;    // 難易度
    public int itsLife;     // 体力
    public UnityEngine.GameObject itsExplosion;// 爆発エフェクト
    public UnityEngine.GameObject itsBom;    // 自爆音
    public UnityEngine.GameObject itsCrash;  // 衝突音

    public static GameScoreCounter itsGameScoreCounter;
    private UnityEngine.Transform itsTransform;
    private int itsStatus;      // -1: 進行, 0: 消滅, 1: 衝突, 2: 自壊

    public EnemyTentacleControl() {
    }

    static EnemyTentacleControl() {
    }

    virtual public void Awake()
    {
        // 自分のトランスフォームを変数に格納する
        itsTransform = this.transform;

        // Unlike the other enemy controls, this one starts at -1, which marks a removal that is
        // not scored.
        itsStatus = -1;
    }

    virtual public void Update()
    {
        if (itsLife < 1)
        {
            itsStatus = 2;
            UnityEngine.Object.Instantiate(itsBom, itsTransform.position, UnityEngine.Quaternion.identity);      // 自爆音
            UnityEngine.Object.Instantiate(itsExplosion, itsTransform.position, UnityEngine.Quaternion.identity);// 爆発エフェクト

            UnityEngine.Object.Destroy(itsTransform.gameObject);
        }
    }

    virtual public void OnParticleCollision(UnityEngine.GameObject other)
    {
        if (itsTransform.parent == null)
            itsLife -= 2;
        else
            itsLife -= 1;
    }

    virtual public void OnTriggerEnter(UnityEngine.Collider other)
    {
        // Contact with anything else sets status 0 only when detached; while still parented the
        // status stays -1, so OnDestroy reports nothing.
        if (other.gameObject.name == "CannonBody") {
            itsStatus = 1;
            UnityEngine.Object.Instantiate(itsCrash, itsTransform.position, UnityEngine.Quaternion.identity);// 衝突エフェクト
        }
        else if (itsTransform.parent == null)
            itsStatus = 0;

        UnityEngine.Object.Destroy(itsTransform.gameObject);
    }

    virtual public void OnDestroy()
    {
        // The counter reference is static and fetched lazily by the GameWorld tag.
        if (!EnemyTentacleControl.itsGameScoreCounter)
            EnemyTentacleControl.itsGameScoreCounter = UnityEngine.GameObject.FindWithTag("GameWorld").GetComponent<GameScoreCounter>();
        if (0 <= itsStatus) EnemyTentacleControl.itsGameScoreCounter.EnemyDestroyd(itsLevel, itsTransform.position.y, itsStatus);
    }

    virtual public void Main() {
    }

}
