using System;
using UnityEngine;

[Serializable]
public class CollectL3 : MonoBehaviour
{
    public string StarTaken;
    public GameObject Music;
    public int SellMoney;
    public int checkme;
    public string Island;

    public CollectL3() { SellMoney = 35; Island = "Normal"; }

    public virtual void Start()
    {
        // Separate scene checks; a scene not listed keeps "Normal".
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
        // No balance guard here; the coins only stay non-negative if Lv3Button's check of 60 happens
        // before this member is spawned.
        StarTaken = Globals.GridAreaSelected;
        Music = GameObject.FindGameObjectWithTag("Singing");
        // Only a hire, placed while the grid is open, pays, and the cost is saved at once; a member
        // that GridButtons.Start restores is not charged again.
        if (Globals.GridActivated)
        {
            Globals.Biscuits -= 60;
            PlayerPrefs.SetInt("Coins", Globals.Biscuits);
        }
        Globals.MusicStarted = 1;
    }

    public virtual void Update()
    {
        GameObject.FindGameObjectWithTag(StarTaken).GetComponent<SpriteRenderer>().enabled = false;
        GameObject.FindGameObjectWithTag(StarTaken).GetComponent<BoxCollider2D>().enabled = false;
        // Only the member whose sell dialog is open, with checkme set, consumes the answer; "No"
        // just closes the dialog.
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
                // On a sale the coins and the "Star" cell key are saved before the object is
                // destroyed.
                Globals.Biscuits += SellMoney;
                PlayerPrefs.SetInt("Coins", Globals.Biscuits);
                checkme = 0;
                PlayerPrefs.SetString(Island + StarTaken, "Star");
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Adds 8 progress each call; at the 15-second interval that comes to 32 per minute.
    /// </summary>
    public void EARN()
    {
        Globals.LevelUpProgress += 8;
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
    /// The first EARN runs right away, then every 15 seconds; Start calls Main to begin it.
    /// </summary>
    public virtual void Main()
    {
        InvokeRepeating("EARN", 0, 15);
    }
}
