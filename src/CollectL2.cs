using System;
using UnityEngine;

[Serializable]
public class CollectL2 : MonoBehaviour
{
    public string StarTaken;
    public GameObject Music;
    public int SellMoney;
    public int checkme;
    public string Island;

    public CollectL2() { SellMoney = 18; Island = "Normal"; }

    public virtual void Start()
    {
        // Separate ifs; a scene that is not listed keeps the constructor's default "Normal".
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
        // The coin deduction here has no balance guard of its own and relies on Lv2Button having
        // checked that the balance is at least 25.
        StarTaken = Globals.GridAreaSelected;
        Music = GameObject.FindGameObjectWithTag("Guitar");
        // Only a hire, placed while the grid is open, pays, and the cost is saved at once; a member
        // that GridButtons.Start restores is not charged again.
        if (Globals.GridActivated)
        {
            Globals.Biscuits -= 25;
            PlayerPrefs.SetInt("Coins", Globals.Biscuits);
        }
        Globals.MusicStarted = 1;
    }

    public virtual void Update()
    {
        GameObject.FindGameObjectWithTag(StarTaken).GetComponent<SpriteRenderer>().enabled = false;
        GameObject.FindGameObjectWithTag(StarTaken).GetComponent<BoxCollider2D>().enabled = false;
        // The shared SellYes and SellNo flags are acted on only by the member clicked last, which set
        // checkme in OnMouseDown; each branch clears the flag it uses.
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
                // Sale: +18 coins saved under "Coins", the cell key set to "Star", then this
                // object destroyed.
                Globals.Biscuits += SellMoney;
                PlayerPrefs.SetInt("Coins", Globals.Biscuits);
                checkme = 0;
                PlayerPrefs.SetString(Island + StarTaken, "Star");
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Adds 6 progress per call, which is 6 per 20 seconds once Main has started the repeat.
    /// </summary>
    public void EARN()
    {
        Globals.LevelUpProgress += 6;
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
    /// Start calls Main to start EARN repeating; Unity does not call Main on its own.
    /// </summary>
    public virtual void Main()
    {
        InvokeRepeating("EARN", 0, 20);
    }
}
