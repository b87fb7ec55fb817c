using System;
using UnityEngine;

[Serializable]
public class CollectL5 : MonoBehaviour
{
    public string StarTaken;
    public GameObject Music;
    public int SellMoney;
    public int checkme;
    public string Island;

    public CollectL5() { SellMoney = 60; Island = "Normal"; }

    public virtual void Start()
    {
        // Separate ifs; an unlisted scene stays "Normal".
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
        // Deducts 110 coins without checking the balance; Lv5Button must have checked it first.
        StarTaken = Globals.GridAreaSelected;
        Music = GameObject.FindGameObjectWithTag("Piano");
        // Only a hire, placed while the grid is open, pays, and the cost is saved at once; a member
        // that GridButtons.Start restores is not charged again.
        if (Globals.GridActivated)
        {
            Globals.Biscuits -= 110;
            PlayerPrefs.SetInt("Coins", Globals.Biscuits);
        }
        Globals.MusicStarted = 1;
    }

    public virtual void Update()
    {
        GameObject.FindGameObjectWithTag(StarTaken).GetComponent<SpriteRenderer>().enabled = false;
        GameObject.FindGameObjectWithTag(StarTaken).GetComponent<BoxCollider2D>().enabled = false;
        // Reacts only while its own OnMouseDown was the last to set checkme; the shared answer
        // flags are reset once they are used.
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
                // A sale adds 60 coins, saves them, marks the cell "Star" and removes this member.
                Globals.Biscuits += SellMoney;
                PlayerPrefs.SetInt("Coins", Globals.Biscuits);
                checkme = 0;
                PlayerPrefs.SetString(Island + StarTaken, "Star");
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Adds 10 progress per call, 30 per minute at the 20-second interval.
    /// </summary>
    public void EARN()
    {
        Globals.LevelUpProgress += 10;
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
    /// The repeat starts when Start calls Main; Unity never invokes Main by name.
    /// </summary>
    public virtual void Main()
    {
        InvokeRepeating("EARN", 0, 20);
    }
}
