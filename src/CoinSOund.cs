/*
 * Plays this object's AudioSource when a Coin-tagged collider enters its trigger; the once flag
 * blocks further plays until GetReady clears it 0.2 seconds later.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class CoinSOund : MonoBehaviour
{
    public int once;

    public virtual void OnTriggerEnter2D(Collider2D thing)
    {
        if (thing.tag == "Coin" && once == 0)
        {
            once = 1;
            GetComponent<AudioSource>().Play();
            StartCoroutine(GetReady());
        }
    }

    public IEnumerator GetReady()
    {
        yield return new WaitForSeconds(0.2f);
        once = 0;
    }
}
