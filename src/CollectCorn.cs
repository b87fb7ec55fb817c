/*
 * A corn crop that unlocks harvesting after a 12-second coroutine started in Awake. A click then
 * spawns four FishBis objects, adds 10 to the persisted level-up progress, saves "Star" under the
 * island prefix plus the cell tag, and destroys the crop. Each frame until then, Update turns off
 * the sprite and collider of the object carrying that tag.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class CollectCorn : MonoBehaviour
{
    public int CanHarvest;
    public GameObject FishBis;
    public string StarTaken;
    public string Island;

    public CollectCorn() { Island = "Normal"; }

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
            Instantiate(FishBis, gameObject.transform.position, Quaternion.identity);
            Instantiate(FishBis, gameObject.transform.position, Quaternion.identity);
            Instantiate(FishBis, gameObject.transform.position, Quaternion.identity);
            Globals.LevelUpProgress += 10;
            PlayerPrefs.SetInt("LevelUpProgress", Globals.LevelUpProgress);
            PlayerPrefs.SetString(Island + StarTaken, "Star");
            Destroy(gameObject);
        }
    }

    public virtual void Update()
    {
        // These lookups expect an object with the StarTaken tag to be in the scene so they can
        // reach its renderer and collider.
        GameObject.FindGameObjectWithTag(StarTaken).GetComponent<SpriteRenderer>().enabled = false;
        GameObject.FindGameObjectWithTag(StarTaken).GetComponent<BoxCollider2D>().enabled = false;
    }
}
