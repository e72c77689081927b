/*
 * Destroys its object after one second, once its audio stops and its children are gone, polling
 * every half second.
 */
using System;
using System.Collections;
using UnityEngine;
[System.Serializable]
public class ExplosionAction : MonoBehaviour
{
    public IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        while (audio.isPlaying)
            yield return new WaitForSeconds(0.5f);
        while (0 < transform.childCount)
            yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }
}
