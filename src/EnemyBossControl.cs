/*
 * Handles a boss enemy's life and death. Start attaches a spawned trunk as a child, and each
 * particle hit costs one life. At zero life, Update spawns sound, explosion, shock and star
 * objects, then destroys the boss. Any trigger contact also removes it, at once for the cannon
 * body and after a 0.2 second sound otherwise. Every removal ends in OnDestroy, which reports
 * level, height and itsStatus to a GameScoreCounter.
 */
using System;

[Serializable]
public class EnemyBossControl : UnityEngine.MonoBehaviour
{
    public int itsLevel;    // 難易度
    public int itsLife;     // 体力
    public UnityEngine.GameObject itsExplosion;// 爆発エフェクト
    public UnityEngine.GameObject itsEcho;   // 衝撃エフェクト
    public UnityEngine.GameObject itsBom;    // 自爆音
    public UnityEngine.GameObject itsCrash;  // 衝突音
    public UnityEngine.GameObject itsTrunk;  // 胴体

    public UnityEngine.GameObject itsStar;    // 配下の炎星

    /// <summary>
    /// Static, so one lookup serves all bosses; the ! test on a Unity object is also true once that
    /// object is destroyed, so a new scene's counter gets found again.
    /// </summary>
    public static GameScoreCounter itsGameScoreCounter;
    private UnityEngine.Transform itsTransform;
    private int itsStatus;      // -1: 進行, 0: 消滅, 1: 衝突, 2: 自壊

    public EnemyBossControl() {
    }

    static EnemyBossControl() {
    }

    virtual public void Awake()
    {
        // 自分のトランスフォームを変数に格納する
        itsTransform = this.transform;

        // Stays 0 unless a cannon contact sets 1 or a life loss sets 2, so a plain trigger contact
        // reports 0.
        itsStatus = 0;
    }

    /// <summary>
    /// Parenting the trunk makes it follow the boss's transform and be destroyed together with it.
    /// </summary>
    virtual public void Start()
    {
        // 胴体の生成と紐付け（位置調整を入れる）
        ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(itsTrunk, itsTransform.position + new UnityEngine.Vector3(0, -0.4f, 0), UnityEngine.Quaternion.identity)).transform.parent = itsTransform;
    }

    virtual public void Update()
    {
        if (itsLife < 1)
        {
            itsStatus = 2;
            UnityEngine.Object.Instantiate(itsBom, itsTransform.position, UnityEngine.Quaternion.identity);      // 自爆音
            UnityEngine.Object.Instantiate(itsExplosion, itsTransform.position, UnityEngine.Quaternion.identity);// 爆発エフェクト
            UnityEngine.Object.Instantiate(itsEcho, itsTransform.position, UnityEngine.Quaternion.identity);   // 衝撃エフェクト

            // 配下の炎星（StarControl）を破棄させる
            UnityEngine.Object.Instantiate(itsStar, itsTransform.position, UnityEngine.Quaternion.identity);

            UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    virtual public void OnParticleCollision(UnityEngine.GameObject other)
    {
        itsLife -= 1;
    }

    virtual public System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.gameObject.name == "CannonBody") {
            itsStatus = 1;
            UnityEngine.Object.Instantiate(itsCrash, itsTransform.position, UnityEngine.Quaternion.identity);// 衝突エフェクト
        }
        else {
            this.audio.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);  // 「入射時の効果音」を目立たせる目的で、効果音が鳴り終わったころに破棄したい
        }
        UnityEngine.Object.Destroy(this.gameObject);
    }

    virtual public void OnDestroy()
    {
        if (!EnemyBossControl.itsGameScoreCounter)
            EnemyBossControl.itsGameScoreCounter = UnityEngine.GameObject.FindWithTag("GameWorld").GetComponent<GameScoreCounter>();
        EnemyBossControl.itsGameScoreCounter.EnemyDestroyd(itsLevel, itsTransform.position.y, itsStatus);
    }

    virtual public void Main() {
    }

}
