using UnityEngine;

[System.Serializable]
public class Globals : MonoBehaviour {

    public static bool CropMenuHidden = true;
    public static bool BandMenuHidden = true;
    
    /// <summary>
    /// Starts on square A1.
    /// </summary>
    public static string GridAreaSelected = "A1";
    public static int Level = 10;
    public static int SellAmount = 5;

    public static bool TutorialCropClicked;
    public static bool WheatSelectedTutorial;
    public static bool WheatSelected;
    public static bool CabbageSelected;
    public static bool CarrotSelected;
    public static bool CornSelected;
    public static bool DigSelected;
    public static bool BandL1;
    public static bool BandL2;
    public static bool BandL3;
    public static bool BandL4;
    public static bool BandL5;
    public static bool BandL6;
    public static bool GridActivated;
    public static bool BandButtonOn;
    public static bool SellNo;
    public static bool SellYes;
    public static bool SellMe;
    /// <summary>
    /// The band member clicked last; only it acts on the answer to the sell question.
    /// </summary>
    public static GameObject SellMember;
    public static bool HarvestTutorial;
    public static bool GridChosen;
    /// <summary>
    /// Nothing sets it; tile clicks place items only while it is true.
    /// </summary>
    public static bool MainGame = true;

    public static int Biscuits;
    public static int AdCounter;
    public static int LevelUpProgress;
    public static int MusicStarted;
    public static int Secret;
    public virtual void Main () {}
}
