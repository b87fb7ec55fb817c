/*
 * Copies shared state from the static Globals class onto scene objects on every frame, and keeps
 * no state of its own. Update writes Globals.Biscuits and Globals.SellAmount into two text labels,
 * shows or hides the crop, band and sell menus from their flags, and then shows or hides the grid.
 * Globals.MainGame picks how the grid is handled: outside it the whole Grid object is switched on
 * or off, and inside it each tagged cell's sprite and collider are switched instead. Other scripts
 * drive this UI by changing the Globals flags, and the result appears on the next Update.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Update reads FishBis, CropMenu, SellText and SellMenu on every frame without checking them for
/// null. It reads BandMenu only while Globals.MainGame is true and Grid only while it is false, so
/// each field must be assigned in the Inspector for the modes in which it is used.
/// </summary>
[Serializable]
public class UImanager : MonoBehaviour
{
    /// <summary>
    /// Shown when Globals.CropMenuHidden is false and hidden when it is true. Update sets it each
    /// frame, so changes made to it elsewhere are undone on the next frame.
    /// </summary>
    public GameObject CropMenu;

    /// <summary>
    /// Switched as a single object only while Globals.MainGame is false. During MainGame, Update
    /// never calls SetActive on it, so it keeps whatever state it last had, and the cells are
    /// handled by tag instead.
    /// </summary>
    public GameObject Grid;

    /// <summary>
    /// Touched only while Globals.MainGame is true. Outside MainGame, its active state stays
    /// whatever it was last set to, even if Globals.BandMenuHidden changes.
    /// </summary>
    public GameObject BandMenu;

    /// <summary>
    /// Label for the Globals.Biscuits count, rewritten every frame in the form "x 12".
    /// </summary>
    public Text FishBis;

    /// <summary>
    /// The sell question: shown while Globals.SellMe is true and hidden when it is false.
    /// </summary>
    public GameObject SellMenu;

    /// <summary>
    /// Shows the amount that the clicked band member sells for, e.g. "x 5".
    /// </summary>
    public Text SellText;

    /// <summary>
    /// Every step repeats on every frame, so the objects never drift from Globals for more than one
    /// frame. Each pair of checks uses opposite conditions, so exactly one branch of each pair
    /// runs. For the grid, the four checks cover every combination of GridActivated and MainGame,
    /// so exactly one of the four grid branches runs per frame. Reordering the steps changes
    /// nothing visible, because no step reads what another step writes.
    /// </summary>
    public virtual void Update()
    {
        // String concatenation formats the number, so a Biscuits value of 7 gives "x 7". The text
        // is set again even when the value has not changed.
        FishBis.text = "x " + Globals.Biscuits;
        if (Globals.CropMenuHidden) CropMenu.SetActive(false);
        if (!Globals.CropMenuHidden) CropMenu.SetActive(true);
        // The band menu follows the same rule, but only while MainGame is true.
        if (Globals.BandMenuHidden && Globals.MainGame) BandMenu.SetActive(false);
        if (!Globals.BandMenuHidden && Globals.MainGame) BandMenu.SetActive(true);
        // Refreshed even while SellMenu is hidden, so the amount is already current on the frame
        // Globals.SellMe turns true.
        SellText.text = "x " + Globals.SellAmount;
        if (Globals.SellMe) SellMenu.SetActive(true);
        if (!Globals.SellMe) SellMenu.SetActive(false);
        // Outside MainGame the grid is one hierarchy. SetActive on Grid also turns all of its
        // children on or off in the hierarchy, so no per-cell work is needed.
        if (Globals.GridActivated && !Globals.MainGame) Grid.SetActive(true);
        if (!Globals.GridActivated && !Globals.MainGame) Grid.SetActive(false);
        // Inside MainGame the Grid object is ignored, and each cell is found by its tag. Enabling
        // a cell's SpriteRenderer draws it, and enabling its BoxCollider2D lets 2D physics queries
        // and mouse events hit it. The tags are A1, B1, C1 to L3 in threes, and M1, which makes 33
        // cells. Each cell costs two scene searches per frame.
        if (Globals.GridActivated && Globals.MainGame)
        {
            // FindGameObjectWithTag returns one active object with that tag, or null if there is
            // none, and GetComponent on null throws. It also throws if the tag is not defined in
            // the project. Every listed tag must therefore be defined and held by an active object
            // that has both a SpriteRenderer and a BoxCollider2D. If several objects share a tag,
            // only one of them is changed.
            GameObject.FindGameObjectWithTag("A1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("A1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("B1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("B1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("C1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("C1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("C2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("C2").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("C3").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("C3").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("D1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("D1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("D2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("D2").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("D3").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("D3").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("E1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("E1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("E2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("E2").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("E3").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("E3").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("F1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("F1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("F2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("F2").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("F3").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("F3").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("G1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("G1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("G2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("G2").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("G3").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("G3").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("H1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("H1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("H2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("H2").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("H3").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("H3").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("I1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("I1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("I2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("I2").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("I3").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("I3").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("J1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("J1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("J2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("J2").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("J3").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("J3").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("K1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("K1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("K2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("K2").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("K3").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("K3").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("L1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("L1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("L2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("L2").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("L3").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("L3").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.FindGameObjectWithTag("M1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.FindGameObjectWithTag("M1").GetComponent<BoxCollider2D>().enabled = true;
        }
        // Mirrors the block above with the same 33 tags in the same order, but turns both
        // components off. The GameObjects themselves stay active, which keeps
        // FindGameObjectWithTag able to find them on later frames; calling SetActive(false) on a
        // cell would make every later lookup of it return null and throw. A cell added to or
        // removed from one block needs the same change in the other.
        if (!Globals.GridActivated && Globals.MainGame)
        {
            // Turning off the collider as well as the renderer stops a hidden cell from still
            // being hit by raycasts or mouse events.
            GameObject.FindGameObjectWithTag("A1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("A1").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("B1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("B1").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("C1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("C1").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("C2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("C2").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("C3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("C3").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("D1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("D1").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("D2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("D2").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("D3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("D3").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("E1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("E1").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("E2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("E2").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("E3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("E3").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("F1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("F1").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("F2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("F2").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("F3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("F3").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("G1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("G1").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("G2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("G2").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("G3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("G3").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("H1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("H1").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("H2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("H2").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("H3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("H3").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("I1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("I1").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("I2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("I2").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("I3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("I3").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("J1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("J1").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("J2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("J2").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("J3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("J3").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("K1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("K1").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("K2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("K2").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("K3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("K3").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("L1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("L1").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("L2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("L2").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("L3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("L3").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.FindGameObjectWithTag("M1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindGameObjectWithTag("M1").GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    /// <summary>
    /// Empty, and not a method Unity calls on its own, so it runs only if other code calls it.
    /// </summary>
    public virtual void Main()
    {
    }
}
