/*
 * Runs an enemy that spawns five tentacle children, loses one life per particle hit, and is
 * removed either when its life runs out or on a trigger contact. Each way of removal sets a status
 * that OnDestroy reports to the shared score counter.
 */
using UnityEngine;
using System;
[System.Serializable]
public class EnemyTrunkControl : MonoBehaviour
{
    public int itsLevel;
    public int itsLife;
    public GameObject itsExplosion;
    public GameObject itsBom;
    public GameObject itsCrash;
    public GameObject itsTentacle1;
    public GameObject itsTentacle2;
    public GameObject itsTentacle3;
    public static GameScoreCounter itsGameScoreCounter;
    private Transform itsTransform;
    private int itsStatus;
    void Awake()
    {
        itsTransform = transform;
        // -1 means no outcome; OnDestroy reports only 0 or above.
        itsStatus = -1;
    }
    void Start()
    {
        Vector3 pos = itsTransform.position;
        // Tentacles are laid out symmetrically: an outer pair (±0.6, -0.2), an inner pair (±0.3,
        // -0.4) and a centre one (0, -0.6). Each is parented so it moves with the trunk.
        GameObject tentacleLeft = (GameObject)Instantiate(itsTentacle3, pos + new Vector3(-0.6f, -0.2f, 0), Quaternion.identity);
        tentacleLeft.transform.parent = itsTransform;
        GameObject leftCenter = (GameObject)Instantiate(itsTentacle2, pos + new Vector3(-0.3f, -0.4f, 0), Quaternion.identity);
        leftCenter.transform.parent = itsTransform;
        GameObject tentacleCenter = (GameObject)Instantiate(itsTentacle1, pos + new Vector3(0.0f, -0.6f, 0), Quaternion.identity);
        tentacleCenter.transform.parent = itsTransform;
        GameObject rightCenter = (GameObject)Instantiate(itsTentacle2, pos + new Vector3(+0.3f, -0.4f, 0), Quaternion.identity);
        rightCenter.transform.parent = itsTransform;
        GameObject tentacleRight = (GameObject)Instantiate(itsTentacle3, pos + new Vector3(+0.6f, -0.2f, 0), Quaternion.identity);
        tentacleRight.transform.parent = itsTransform;
    }
    void Update()
    {
        if (itsLife < 1)
        {
            itsStatus = 2;
            Instantiate(itsBom, itsTransform.position, Quaternion.identity);
            Instantiate(itsExplosion, itsTransform.position, Quaternion.identity);
            // Detaching lets the tentacles outlive the Destroy below instead of being destroyed
            // with this object.
            itsTransform.DetachChildren();
            Destroy(itsTransform.gameObject);
        }
    }
    void OnParticleCollision(GameObject other)
    {
        itsLife--;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "CannonBody")
        {
            itsStatus = 1;
            Instantiate(itsCrash, itsTransform.position, Quaternion.identity);
        }
        else
        {
            // A parented trunk that touches anything else keeps status -1, so its own OnDestroy
            // reports nothing.
            if (itsTransform.parent == null)
                itsStatus = 0;
        }
        // A parented trunk destroys its whole parent object.
        Destroy(itsTransform.parent == null ? itsTransform.gameObject : itsTransform.parent.gameObject);
    }
    void OnDestroy()
    {
        // The counter is found once by tag and cached in the static field for all instances.
        if (!itsGameScoreCounter)
            itsGameScoreCounter = GameObject.FindWithTag("GameWorld").GetComponent<GameScoreCounter>();
        if (0 <= itsStatus)
            itsGameScoreCounter.EnemyDestroyd(itsLevel, itsTransform.position.y, itsStatus);
    }
}
