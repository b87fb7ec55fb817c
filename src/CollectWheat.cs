/*
 * A wheat crop that can be harvested 12 seconds after spawning. Clicking it then spawns one
 * FishBis object, adds 5 to the saved level-up progress, records "Star" under the island prefix
 * plus the cell tag, and destroys the crop. Until then, Update keeps that cell's sprite and
 * collider disabled every frame.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class CollectWheat : MonoBehaviour
{
    public int CanHarvest;
    public GameObject FishBis;
    public string StarTaken;
    public string Island;

    public CollectWheat() { Island = "Normal"; }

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
        yield return new WaitForSeconds(12);
        CanHarvest = 1;
    }

    public virtual void OnMouseDown()
    {
        if (CanHarvest == 1)
        {
            Instantiate(FishBis, gameObject.transform.position, Quaternion.identity);
            Globals.LevelUpProgress += 5;
            PlayerPrefs.SetInt("LevelUpProgress", Globals.LevelUpProgress);
            // On Island2, for example, the key is "Plasma" followed by the cell tag that Awake
            // captured.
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
