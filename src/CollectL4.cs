using System;
using UnityEngine;

[Serializable]
public class CollectL4 : MonoBehaviour
{
    public string StarTaken;
    public GameObject Music;
    public int SellMoney;
    public int checkme;
    public string Island;

    public CollectL4() { SellMoney = 45; Island = "Normal"; }

    public virtual void Start()
    {
        // Separate ifs; an unlisted scene keeps the constructor's default island.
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

    public virtual void Awake()
    {
        // Relies on Lv4Button's balance check; this line deducts 80 coins without checking it.
        StarTaken = Globals.GridAreaSelected;
        Music = GameObject.FindGameObjectWithTag("Cymbol");
        // Only a hire, placed while the grid is open, pays, and the cost is saved at once; a member
        // that GridButtons.Start restores is not charged again.
        if (Globals.GridActivated)
        {
            Globals.Biscuits -= 80;
            PlayerPrefs.SetInt("Coins", Globals.Biscuits);
        }
        Globals.MusicStarted = 1;
    }

    public virtual void Update()
    {
        GameObject.FindGameObjectWithTag(StarTaken).GetComponent<SpriteRenderer>().enabled = false;
        GameObject.FindGameObjectWithTag(StarTaken).GetComponent<BoxCollider2D>().enabled = false;
        // The sell dialog answer arrives through shared flags; only the member clicked last, with
        // checkme set, reacts to it.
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
                // Selling adds 45 coins, saves the balance and the "Star" key for the cell, then
                // destroys this object.
                Globals.Biscuits += SellMoney;
                PlayerPrefs.SetInt("Coins", Globals.Biscuits);
                checkme = 0;
                PlayerPrefs.SetString(Island + StarTaken, "Star");
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Adds 5 progress per call; every 10 seconds that comes to 30 per minute.
    /// </summary>
    public void EARN()
    {
        Globals.LevelUpProgress += 5;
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
    /// This repeat has the shortest interval of all the tiers; Start calls Main to begin it.
    /// </summary>
    public virtual void Main()
    {
        InvokeRepeating("EARN", 0, 10);
    }
}
