/*
 * A planted cabbage becomes harvestable 12 seconds after it spawns. Clicking it then spawns two
 * FishBis objects, adds 20 to the saved level-up progress, stores "Star" under the island prefix
 * plus the grid cell tag, and destroys the crop. Until then, Update hides the tagged cell's sprite
 * and collider every frame.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class CollectCabbage : MonoBehaviour
{
    public int CanHarvest;
    public GameObject FishBis;
    public string StarTaken;
    public string Island;

    public CollectCabbage() { Island = "Normal"; }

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
        // Awake reads GridAreaSelected at spawn time, before Start sets Island, so the crop keeps
        // the cell tag that was selected when it was placed.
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
        // While Growing is still waiting, CanHarvest is 0 and clicks do nothing.
        if (CanHarvest == 1)
        {
            Instantiate(FishBis, gameObject.transform.position, Quaternion.identity);
            Instantiate(FishBis, gameObject.transform.position, Quaternion.identity);
            Globals.LevelUpProgress += 20;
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
