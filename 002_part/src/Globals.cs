using UnityEngine;

[System.Serializable]
public class Globals : MonoBehaviour {

    static bool CropMenuActive = true;
    static bool BandMenuActive = true;
    
    /// <summary>
    /// Starts on square A1.
    /// </summary>
    static string GridAreaSelected = "A1";
    static int Level = 10;
    static int SellAmount = 5;
    public virtual void Main () {}
}
