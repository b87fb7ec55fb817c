using System;
using UnityEngine;

[Serializable]
public class CollectL1 : MonoBehaviour
{
    public string StarTaken;
    public GameObject Music;
    public int SellMoney;
    public int checkme;
    public string Island;

    public CollectL1() { SellMoney = 5; Island = "Normal"; }

    public virtual void Awake()
    {
        // Awake deducts the coins with no balance check of its own, so the check in
        // ButtonsManager.Lv1Button must come before the spawn.
        StarTaken = Globals.GridAreaSelected;
        Music = GameObject.FindGameObjectWithTag("Drums");
        // Only a hire, placed while the grid is open, pays, and the cost is saved at once; a member
        // that GridButtons.Start restores is not charged again.
        if (Globals.GridActivated)
        {
            Globals.Biscuits -= 10;
            PlayerPrefs.SetInt("Coins", Globals.Biscuits);
        }
        Globals.MusicStarted = 1;
    }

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
        Main();
    }

    public virtual void Update()
    {
        GameObject.FindGameObjectWithTag(StarTaken).GetComponent<SpriteRenderer>().enabled = false;
        GameObject.FindGameObjectWithTag(StarTaken).GetComponent<BoxCollider2D>().enabled = false;
        // The sell dialog answers through the shared SellYes and SellNo flags; only the member
        // clicked last, with checkme 1, acts on them and clears them.
        if (checkme == 1 && Globals.SellMember == gameObject)
        {
            if (Globals.SellNo)
            {
                Globals.SellNo = false;
                Globals.SellMe = false;
                checkme = 0;
            }
            if (Globals.SellYes)
            {
                Globals.SellYes = false;
                Globals.SellMe = false;
                // A sale saves coins and marks the cell "Star" under Island + cell, freeing it for
                // reuse.
                Globals.Biscuits += SellMoney;
                PlayerPrefs.SetInt("Coins", Globals.Biscuits);
                checkme = 0;
                PlayerPrefs.SetString(Island + StarTaken, "Star");
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Passive income: 4 progress per call, saved at once.
    /// </summary>
    public void EARN()
    {
        Globals.LevelUpProgress += 4;
        PlayerPrefs.SetInt("LevelUpProgress", Globals.LevelUpProgress);
    }

    public virtual void OnMouseDown()
    {
        checkme = 1;
        Globals.SellMember = gameObject;
        Globals.SellMe = true;
        Globals.SellAmount = SellMoney;
    }

    /// <summary>
    /// Main is not a Unity message; Start calls it, so EARN runs at once and then every 20 seconds.
    /// </summary>
    public virtual void Main()
    {
        InvokeRepeating("EARN", 0, 20);
    }
}
