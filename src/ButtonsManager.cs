/*
 * Turns UI button clicks into writes on shared Globals flags that other scripts read. The crop and
 * band menus toggle so that at most one is open. A crop or band tier button picks exactly one
 * choice and turns the placement grid on. The sell buttons set the answer flags that the clicked
 * band member reads and clears in its Update. Tier buttons compare the coin balance with the cost
 * the matching CollectL Awake deducts, and show a message for one second when it falls short.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ButtonsManager : MonoBehaviour
{
    /// <summary>
    /// Message object that a failed tier purchase shows and NEBoff hides one second later; the
    /// failing branches call SetActive on it, so it must be assigned.
    /// </summary>
    public GameObject NEBtext;
    /// <summary>
    /// Starts at 0 and becomes 1 on the first ReturnToLevelSelect call, so this instance adds to
    /// the ad counter at most once.
    /// </summary>
    public int oneadup;
    /// <summary>
    /// Toggles the crop menu; opening it also marks the tutorial crop step as done and closes the
    /// band menu.
    /// </summary>
    public virtual void CropsButton()
    {
        if (!Globals.CropMenuHidden)
        {
            Globals.CropMenuHidden = true;
        }
        else
        {
            Globals.CropMenuHidden = false;
            Globals.TutorialCropClicked = true;
            Globals.BandMenuHidden = true;
        }
    }

    /// <summary>
    /// Toggles the band menu; opening it closes the crop menu, so at most one of the two menus is
    /// open.
    /// </summary>
    public virtual void BandSelectButton()
    {
        if (!Globals.BandMenuHidden)
        {
            Globals.BandMenuHidden = true;
        }
        else
        {
            Globals.BandMenuHidden = false;
            Globals.CropMenuHidden = true;
        }
    }

    /// <summary>
    /// Each crop button clears the other three crop flags and DigSelected so only one planting
    /// choice is active, then closes the crop menu and turns the grid on for placement.
    /// </summary>
    public virtual void WheatButton()
    {
        // Only the wheat button sets this tutorial flag; the other crop buttons leave it
        // untouched.
        Globals.WheatSelectedTutorial = true;
        Globals.WheatSelected = true;
        Globals.CabbageSelected = false;
        Globals.CarrotSelected = false;
        Globals.CornSelected = false;
        Globals.DigSelected = false;
        Globals.CropMenuHidden = true;
        Globals.GridActivated = true;
    }

    public virtual void CabbageButton()
    {
        Globals.WheatSelected = false;
        Globals.CabbageSelected = true;
        Globals.CarrotSelected = false;
        Globals.CornSelected = false;
        Globals.DigSelected = false;
        Globals.CropMenuHidden = true;
        Globals.GridActivated = true;
    }

    public virtual void CarrotButton()
    {
        Globals.WheatSelected = false;
        Globals.CabbageSelected = false;
        Globals.CarrotSelected = true;
        Globals.CornSelected = false;
        Globals.DigSelected = false;
        Globals.CropMenuHidden = true;
        Globals.GridActivated = true;
    }

    public virtual void CornButton()
    {
        Globals.WheatSelected = false;
        Globals.CabbageSelected = false;
        Globals.CarrotSelected = false;
        Globals.CornSelected = true;
        Globals.DigSelected = false;
        Globals.CropMenuHidden = true;
        Globals.GridActivated = true;
    }

    public virtual void Lv1Button()
    {
        // The threshold equals the 10 coins CollectL1.Awake deducts when placed with the grid
        // active, so this tier cannot push the balance below zero; with 9 coins, 9 - 10 = -1 and
        // the message branch runs instead.
        if (Globals.Biscuits - 10 >= 0)
        {
            Globals.BandL1 = true;
            Globals.BandL2 = false;
            Globals.BandL3 = false;
            Globals.BandL4 = false;
            Globals.BandL5 = false;
            Globals.BandL6 = false;
            Globals.BandMenuHidden = true;
            Globals.GridActivated = true;
        }
        else
        {
            // The tier flags and grid state are left as they were, so an earlier selection stays
            // in effect.
            NEBtext.SetActive(true);
            StartCoroutine(NEBoff());
        }
    }

    /// <summary>
    /// Same pattern as Lv1Button with thresholds of 25, 60, 80, 110 and 150 for tiers 2 to 6, each
    /// matching its CollectL deduction; each sets its own BandL flag and clears the other five.
    /// </summary>
    public virtual void Lv2Button()
    {
        if (Globals.Biscuits - 25 >= 0)
        {
            Globals.BandL1 = false;
            Globals.BandL2 = true;
            Globals.BandL3 = false;
            Globals.BandL4 = false;
            Globals.BandL5 = false;
            Globals.BandL6 = false;
            Globals.BandMenuHidden = true;
            Globals.GridActivated = true;
        }
        else
        {
            NEBtext.SetActive(true);
            StartCoroutine(NEBoff());
        }
    }

    public virtual void Lv3Button()
    {
        if (Globals.Biscuits - 60 >= 0)
        {
            Globals.BandL1 = false;
            Globals.BandL2 = false;
            Globals.BandL3 = true;
            Globals.BandL4 = false;
            Globals.BandL5 = false;
            Globals.BandL6 = false;
            Globals.BandMenuHidden = true;
            Globals.GridActivated = true;
        }
        else
        {
            NEBtext.SetActive(true);
            StartCoroutine(NEBoff());
        }
    }

    public virtual void Lv4Button()
    {
        if (Globals.Biscuits - 80 >= 0)
        {
            Globals.BandL1 = false;
            Globals.BandL2 = false;
            Globals.BandL3 = false;
            Globals.BandL4 = true;
            Globals.BandL5 = false;
            Globals.BandL6 = false;
            Globals.BandMenuHidden = true;
            Globals.GridActivated = true;
        }
        else
        {
            NEBtext.SetActive(true);
            StartCoroutine(NEBoff());
        }
    }

    public virtual void Lv5Button()
    {
        if (Globals.Biscuits - 110 >= 0)
        {
            Globals.BandL1 = false;
            Globals.BandL2 = false;
            Globals.BandL3 = false;
            Globals.BandL4 = false;
            Globals.BandL5 = true;
            Globals.BandL6 = false;
            Globals.BandMenuHidden = true;
            Globals.GridActivated = true;
        }
        else
        {
            NEBtext.SetActive(true);
            StartCoroutine(NEBoff());
        }
    }

    public virtual void SkipIntro()
    {
        // GridActivated is cleared before the scene change because CollectL Awake methods charge
        // coins only while it is true, so members restored on the next load are not charged again.
        Globals.GridActivated = false;
        Application.LoadLevel("LevelSelect");
    }

    public virtual void Lv6Button()
    {
        if (Globals.Biscuits - 150 >= 0)
        {
            Globals.BandL1 = false;
            Globals.BandL2 = false;
            Globals.BandL3 = false;
            Globals.BandL4 = false;
            Globals.BandL5 = false;
            Globals.BandL6 = true;
            Globals.BandMenuHidden = true;
            Globals.GridActivated = true;
        }
        else
        {
            NEBtext.SetActive(true);
            StartCoroutine(NEBoff());
        }
    }

    public virtual void BandButton()
    {
        Globals.BandButtonOn = true;
    }

    /// <summary>
    /// Answers the sell question; the clicked band member acts on the answer in its Update.
    /// </summary>
    public virtual void SellYesButton()
    {
        Globals.SellYes = true;
    }

    /// <summary>
    /// Raises the flag that the selected band member's Update clears along with SellMe, ending the
    /// prompt without a sale.
    /// </summary>
    public virtual void SellNoButton()
    {
        Globals.SellNo = true;
    }

    /// <summary>
    /// Two clicks within a second start two timers; the first to finish hides the text, so the
    /// second message can disappear early.
    /// </summary>
    public System.Collections.IEnumerator NEBoff()
    {
        yield return new WaitForSeconds(1);
        NEBtext.SetActive(false);
    }

    public virtual void ReturnToLevelSelect()
    {
        Globals.GridActivated = false;
        // For example, with AdCounter at 4 the increment makes it 5, the interstitial load is
        // requested and the counter resets to 0; later calls on this instance skip the block
        // entirely.
        if (oneadup == 0)
        {
            oneadup = 1;
            Globals.AdCounter++;
            if (Globals.AdCounter >= 5)
            {
                AdmobAd.Instance().LoadInterstitialAd();
                Globals.AdCounter = 0;
            }
        }
        Application.LoadLevel("LevelSelect");
    }
}
