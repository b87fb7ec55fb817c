/*
 * A carrot crop that can be harvested 12 seconds after spawning. A click then spawns three FishBis
 * objects, raises the saved level-up progress by 15, writes "Star" under the island name joined to
 * the cell tag, and destroys the crop. Until it is harvested, the tagged cell's sprite and
 * collider are disabled every frame.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class CollectCarrots : MonoBehaviour
{
    public int CanHarvest;
    public GameObject FishBis;
    public string StarTaken;
    public string Island;

    public CollectCarrots() { Island = "Normal"; }

    /// <summary>
    /// Any scene name other than the four listed keeps the constructor's default prefix of
    /// "Normal".
    /// </summary>
    public virtual void Start()
    {
        if (Application.loadedLevelName == "Island1")
        {
            Island = "Normal";
        }
        if (Application.loadedLevelName == "Island2")
        {
            Island = "Plasma";
        }
        if (Application.loadedLevelName == "Island3")
        {
            Island = "Rock";
        }
        if (Application.loadedLevelName == "TestScene")
        {
            Island = "Test";
        }
    }

    public virtual void Awake()
    {
        StarTaken = Globals.GridAreaSelected;
        StartCoroutine(Growing());
    }

    public System.Collections.IEnumerator Growing()
    {
        // The timer starts in Awake, so the 12 seconds count from spawn and not from Start.
        yield return new WaitForSeconds(12);
        CanHarvest = 1;
    }

    public virtual void OnMouseDown()
    {
        if (CanHarvest == 1)
        {
            Instantiate(FishBis, gameObject.transform.position, Quaternion.identity);
            Instantiate(FishBis, gameObject.transform.position, Quaternion.identity);
            Instantiate(FishBis, gameObject.transform.position, Quaternion.identity);
            Globals.LevelUpProgress += 15;
            PlayerPrefs.SetInt("LevelUpProgress", Globals.LevelUpProgress);
            PlayerPrefs.SetString(Island + StarTaken, "Star");
            Destroy(gameObject);
        }
    }

    public virtual void Update()
    {
        GameObject.FindGameObjectWithTag(StarTaken).GetComponent<SpriteRenderer>().enabled = false;
        GameObject.FindGameObjectWithTag(StarTaken).GetComponent<BoxCollider2D>().enabled = false;
    }
}
