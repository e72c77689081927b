/*
 * Gives a regular enemy hit points, with each particle collision removing one. At zero, Update
 * spawns self-destruct sound and explosion objects and destroys the object. A trigger contact also
 * removes it: right away with status 1 for the cannon body, or after a 0.2 second sound with
 * status 0 otherwise. OnDestroy then reports level, height and status to a GameScoreCounter found
 * by the GameWorld tag.
 */
using System;

[Serializable]
public class EnemyLifeControl : UnityEngine.MonoBehaviour
{
    public int itsLevel;    // 難易度
    public int itsLife;     // 体力
    public UnityEngine.GameObject itsExplosion;// 爆発エフェクト
    public UnityEngine.GameObject itsBom;    // 自爆音
    public UnityEngine.GameObject itsCrash;  // 衝突音

    /// <summary>
    /// Shared by all instances and looked up again whenever it is unset or destroyed.
    /// </summary>
    public static GameScoreCounter itsGameScoreCounter;
    private UnityEngine.Transform itsTransform;
    private int itsStatus;      // -1: 進行, 0: 消滅, 1: 衝突, 2: 自壊

    public EnemyLifeControl() {
    }

    static EnemyLifeControl() {
    }

    virtual public void Awake()
    {
        // 自分のトランスフォームを変数に格納する
        itsTransform = this.transform;

        itsStatus = 0;
    }

    virtual public void Update()
    {
        // Destroy takes effect at the end of the frame, so OnDestroy still sees status 2 and the
        // current position.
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
        UnityEngine.Object.Destroy(itsTransform.gameObject);
    }

    virtual public void OnDestroy()
    {
        if (!EnemyLifeControl.itsGameScoreCounter)
            EnemyLifeControl.itsGameScoreCounter = UnityEngine.GameObject.FindWithTag("GameWorld").GetComponent<GameScoreCounter>();
        EnemyLifeControl.itsGameScoreCounter.EnemyDestroyd(itsLevel, itsTransform.position.y, itsStatus);
    }

    virtual public void Main() {
    }

}
