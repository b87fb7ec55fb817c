/*
 * Runs the island selection screen. It loads the saved biscuit count and level, shows them,
 * unlocks islands by level and applies cheat words typed into an input field. Start writes a
 * default of 1 for Coins and Level whenever they read 0, then copies them into Globals. Each
 * frame, Update applies any matched cheat to PlayerPrefs, turns a full level-up bar into a new
 * level, and refreshes Globals and the UI from PlayerPrefs. The remaining methods load scenes or
 * switch between the selection, settings and delete panels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
[System.Serializable]
public class LevelSelectManager : MonoBehaviour
{
    public GameObject Island2Button;
    public GameObject Island3Button;

    public GameObject Locked2;
    public GameObject Locked3;

    public Slider LevelUpBar;

    public Text LevelUpText;
    public Text FishBis;

    public GameObject LevelSelectionStuff;
    public GameObject SettingsPanel;
    public GameObject DeletePanel;
    public GameObject CheatText;
    public GameObject CheatActive;

    public virtual void Start()
    {
	    // GetInt returns 0 for a missing key, so a stored 0 is treated the same as no save and
	    // becomes 1.
	    if (PlayerPrefs.GetInt("Coins") == 0)
	    {
		    PlayerPrefs.SetInt("Coins", 1);
	    }

	    if (PlayerPrefs.GetInt("Level") == 0)
	    {
		    PlayerPrefs.SetInt("Level", 1);
	    }

	    Globals.Biscuits = PlayerPrefs.GetInt("Coins");
	    Globals.LevelUpProgress = PlayerPrefs.GetInt("LevelUpProgress");
	    Globals.Level = PlayerPrefs.GetInt("Level");
	    // With Secret set to 1, the save gets 1000 biscuits and level 6, so that Update, which
	    // reloads the globals from PlayerPrefs every frame, keeps them.
	    if (Globals.Secret == 1)
	    {
		    PlayerPrefs.SetInt("Coins", 1000);
		    PlayerPrefs.SetInt("Level", 6);
		    Globals.Biscuits = 1000;
		    Globals.Level = 6;
	    }
    }

    /// <summary>
    /// Empties the field before its first yield, so the cheat applies once and the later checks in
    /// the same Update see an empty field. Then hides the confirmation after half a second.
    /// </summary>
    public virtual IEnumerator ClearCheat()
    {
	    CheatText.GetComponent<InputField>().text = string.Empty;
	    yield return new WaitForSeconds(0.5f);
	    CheatActive.SetActive(false);
    }

    public virtual void Update()
    {
	    // Each cheat matches only the exact casings listed. Any other casing does nothing.
	    if (CheatText.GetComponent<InputField>().text == "FeedMe" || CheatText.GetComponent<InputField>().text == "feedme" || CheatText.GetComponent<InputField>().text == "Feedme" || CheatText.GetComponent<InputField>().text == "FEEDME")
	    {
		    // Adds to the saved value rather than to Globals, because Globals.Biscuits is reloaded
		    // from PlayerPrefs later in this method.
		    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1000);
		    CheatActive.SetActive(true);
		    StartCoroutine(ClearCheat());
	    }

	    if (CheatText.GetComponent<InputField>().text == "CatNap" || CheatText.GetComponent<InputField>().text == "catnap" || CheatText.GetComponent<InputField>().text == "Catnap" || CheatText.GetComponent<InputField>().text == "CATNAP")
	    {
		    PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
		    CheatActive.SetActive(true);
		    StartCoroutine(ClearCheat());
	    }

	    if (CheatText.GetComponent<InputField>().text == "Plasma" || CheatText.GetComponent<InputField>().text == "plasma" || CheatText.GetComponent<InputField>().text == "PLASMA")
	    {
		    PlayerPrefs.SetInt("Level", 3);
		    CheatActive.SetActive(true);
		    StartCoroutine(ClearCheat());
	    }

	    if (CheatText.GetComponent<InputField>().text == "Rock" || CheatText.GetComponent<InputField>().text == "rock" || CheatText.GetComponent<InputField>().text == "ROCK")
	    {
		    PlayerPrefs.SetInt("Level", 5);
		    CheatActive.SetActive(true);
		    StartCoroutine(ClearCheat());
	    }

	    if (CheatText.GetComponent<InputField>().text == "Bramble" || CheatText.GetComponent<InputField>().text == "bramble" || CheatText.GetComponent<InputField>().text == "BRAMBLE")
	    {
		    // Level 100 passes both island thresholds below.
		    PlayerPrefs.SetInt("Level", 100);
		    PlayerPrefs.SetInt("Coins", 99999);
		    CheatActive.SetActive(true);
		    StartCoroutine(ClearCheat());
	    }

	    Globals.Biscuits = PlayerPrefs.GetInt("Coins");
	    Globals.LevelUpProgress = PlayerPrefs.GetInt("LevelUpProgress");
	    // A full bar raises the saved level by one and starts the bar again at 0.
	    if (Globals.LevelUpProgress >= LevelUpBar.maxValue)
	    {
		    // With maxValue 10 and saved progress 12, the level rises by one and progress becomes
		    // 0, so the extra 2 is not carried over.
		    PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
		    PlayerPrefs.SetInt("LevelUpProgress", 0);
		    Globals.LevelUpProgress = 0;
	    }
	    // Level is read after the level-up step, so the label shows the raised level in the same
	    // frame.
	    Globals.Level = PlayerPrefs.GetInt("Level");
	    FishBis.text = "x " + Globals.Biscuits;
	    LevelUpBar.value = Globals.LevelUpProgress;
	    LevelUpText.text = "Level " + Globals.Level;
	    // Island 2 opens at level 3 and island 3 at level 5. Buttons are only ever unlocked here;
	    // ConfirmDelete locks them again.
	    if (Globals.Level >= 3)
	    {
		    Island2Button.GetComponent<Button>().interactable = true;
		    Locked2.SetActive(false);
	    }

	    if (Globals.Level >= 5)
	    {
		    Island3Button.GetComponent<Button>().interactable = true;
		    Locked3.SetActive(false);
	    }
    }

    public virtual void IslandLoad1()
    {
	    Application.LoadLevel("Island1");
    }

    public virtual void IslandLoad2()
    {
	    Application.LoadLevel("Island2");
    }

    public virtual void IslandLoad3()
    {
	    Application.LoadLevel("Island3");
    }

    public virtual void StartScreen()
    {
	    Application.LoadLevel("StartUp");
    }

    public virtual void Tutorial()
    {
	    Application.LoadLevel("TestScene");
    }

    public virtual void OpenSettings()
    {
	    LevelSelectionStuff.SetActive(false);
	    SettingsPanel.SetActive(true);
    }

    public virtual void CloseSettings()
    {
	    LevelSelectionStuff.SetActive(true);
	    SettingsPanel.SetActive(false);
    }

    public virtual void ResetDataButton()
    {
	    DeletePanel.SetActive(true);
	    SettingsPanel.SetActive(false);
	    LevelSelectionStuff.SetActive(false);
    }

    /// <summary>
    /// Wipes every PlayerPrefs key, including the saved grid placements of all islands, not only
    /// coins and level.
    /// </summary>
    public virtual void ConfirmDelete()
    {
	    PlayerPrefs.DeleteAll();
	    // The new save's defaults and locks apply at once, as on a fresh start of this screen.
	    Start();
	    Island2Button.GetComponent<Button>().interactable = false;
	    Locked2.SetActive(true);
	    Island3Button.GetComponent<Button>().interactable = false;
	    Locked3.SetActive(true);
	    // Ends on the settings panel, not the selection screen.
	    DeletePanel.SetActive(false);
	    SettingsPanel.SetActive(true);
	    LevelSelectionStuff.SetActive(false);
    }

    /// <summary>
    /// Closes the delete prompt and returns to settings, in the same panel state ConfirmDelete ends
    /// in, leaving the save untouched.
    /// </summary>
    public virtual void DenyDelete()
    {
	    DeletePanel.SetActive(false);
	    SettingsPanel.SetActive(true);
	    LevelSelectionStuff.SetActive(false);
    }
}
