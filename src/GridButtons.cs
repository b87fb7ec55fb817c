/*
 * Handles one planting square of an island grid, saving what is placed on it in PlayerPrefs and
 * rebuilding that on load. The save key is the island name followed by ButtonName: "Normal" plus
 * "A1" gives "NormalA1". Start reads the key and, for a known value, spawns the matching prefab at
 * the object tagged with ButtonName, hides and disables this square, and sets GridChosen.
 * OnMouseDown places whatever the shared Globals selection flags name, clears those flags and
 * GridActivated, and writes the key that Start reads on the next load.
 */
using UnityEngine;
[System.Serializable]
public class GridButtons : MonoBehaviour
{
    /// <summary>
    /// Serves both as the tag of the object whose position placed items take and as the second half
    /// of the save key.
    /// </summary>
    public string ButtonName;
    /// <summary>
    /// First half of the save key. Start overwrites it from the scene name, so squares with the
    /// same ButtonName keep separate saves on each island.
    /// </summary>
    public string Island;
    public GameObject Wheat;
    public GameObject Cabbage;
    public GameObject Carrots;
    public GameObject Corn;
    /// <summary>
    /// Band prefabs BandM1 to BandM6 are spawned for the saved values BandL1 to BandL6, in that
    /// order.
    /// </summary>
    public GameObject BandM1;
    public GameObject BandM2;
    public GameObject BandM3;
    public GameObject BandM4;
    public GameObject BandM5;
    public GameObject BandM6;

    /// <summary>
    /// Default values. Unity applies serialized Inspector values after construction, so these hold
    /// only for fields the Inspector leaves unset.
    /// </summary>
    public GridButtons()
    {
	    ButtonName = "A1";
	    Island = "Normal";
    }

    public virtual void Start()
    {
	    // Maps the scene to the island prefix. In any other scene, Island keeps its serialized or
	    // default value.
	    if (Application.loadedLevelName == "Island1")
		    Island = "Normal";
	    if (Application.loadedLevelName == "Island2")
		    Island = "Plasma";
	    if (Application.loadedLevelName == "Island3")
		    Island = "Rock";
	    if (Application.loadedLevelName == "TestScene")
		    Island = "Test";

	    // In the tutorial scene nothing is restored, so anything saved under the Test prefix is
	    // never rebuilt here.
	    if (Application.loadedLevelName != "TestScene")
	    {
		    // The separate ifs act as a switch: the key holds one string, so at most one branch
		    // runs. A missing key matches none of them, and the square stays visible and
		    // clickable.
		    if (PlayerPrefs.GetString(Island + ButtonName) == "Wheat")
		    {
			    // The spawn point is the object tagged with ButtonName, not this square's own
			    // transform, so each square needs such a tagged object in the scene or the lookup
			    // fails.
			    var Wheat2 = (GameObject)Instantiate(Wheat, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    // StarTaken passes the square's name to the restored crop's collect script.
			    Wheat2.GetComponent<CollectWheat>().StarTaken = ButtonName;
			    // Hiding the sprite and turning off the collider stops the square from being
			    // drawn, and from receiving OnMouseDown, while the item sits on it.
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    // GridChosen is set on restore just as it is on a click.
			    Globals.GridChosen = true;
		    }

		    if (PlayerPrefs.GetString(Island + ButtonName) == "Cabbage")
		    {
			    var Cabbage2 = (GameObject)Instantiate(Cabbage, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    Cabbage2.GetComponent<CollectCabbage>().StarTaken = ButtonName;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.GridChosen = true;
		    }

		    // The saved value is "Carrot" while the prefab field is Carrots. OnMouseDown writes
		    // this same string, so the two must change together.
		    if (PlayerPrefs.GetString(Island + ButtonName) == "Carrot")
		    {
			    var Carrots2 = (GameObject)Instantiate(Carrots, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    Carrots2.GetComponent<CollectCarrots>().StarTaken = ButtonName;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.GridChosen = true;
		    }

		    if (PlayerPrefs.GetString(Island + ButtonName) == "Corn")
		    {
			    var Corn2 = (GameObject)Instantiate(Corn, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    Corn2.GetComponent<CollectCorn>().StarTaken = ButtonName;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.GridChosen = true;
		    }

		    // Band pieces copy this square's sortingOrder so they layer where the square did.
		    // Crops keep their prefab's own order.
		    if (PlayerPrefs.GetString(Island + ButtonName) == "BandL1")
		    {
			    var BandM1b = (GameObject)Instantiate(BandM1, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    BandM1b.GetComponent<CollectL1>().StarTaken = ButtonName;
			    BandM1b.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.GridChosen = true;
		    }

		    if (PlayerPrefs.GetString(Island + ButtonName) == "BandL2")
		    {
			    var BandM2b = (GameObject)Instantiate(BandM2, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    BandM2b.GetComponent<CollectL2>().StarTaken = ButtonName;
			    BandM2b.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.GridChosen = true;
		    }

		    if (PlayerPrefs.GetString(Island + ButtonName) == "BandL3")
		    {
			    var BandM3b = (GameObject)Instantiate(BandM3, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    BandM3b.GetComponent<CollectL3>().StarTaken = ButtonName;
			    BandM3b.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.GridChosen = true;
		    }

		    if (PlayerPrefs.GetString(Island + ButtonName) == "BandL4")
		    {
			    var BandM4b = (GameObject)Instantiate(BandM4, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    BandM4b.GetComponent<CollectL4>().StarTaken = ButtonName;
			    BandM4b.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.GridChosen = true;
		    }

		    if (PlayerPrefs.GetString(Island + ButtonName) == "BandL5")
		    {
			    var BandM5b = (GameObject)Instantiate(BandM5, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    BandM5b.GetComponent<CollectL5>().StarTaken = ButtonName;
			    BandM5b.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.GridChosen = true;
		    }

		    if (PlayerPrefs.GetString(Island + ButtonName) == "BandL6")
		    {
			    var BandM6b = (GameObject)Instantiate(BandM6, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    BandM6b.GetComponent<CollectL6>().StarTaken = ButtonName;
			    BandM6b.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.GridChosen = true;
		    }
	    }
    }

    /// <summary>
    /// A click always records this square in GridAreaSelected and sets GridChosen, even outside the
    /// main game. Placing only happens when MainGame is true.
    /// </summary>
    public virtual void OnMouseDown()
    {
	    Globals.GridAreaSelected = ButtonName;
	    Globals.GridChosen = true;
	    if (Globals.MainGame)
	    {
		    // Each selection flag is cleared once used, together with GridActivated, so one choice
		    // places one item.
		    if (Globals.WheatSelected)
		    {
			    Instantiate(Wheat, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.WheatSelected = false;
			    Globals.GridActivated = false;
			    // Writing the key here is what lets Start rebuild this item the next time the
			    // island loads.
			    PlayerPrefs.SetString(Island + ButtonName, "Wheat");
		    }

		    if (Globals.CabbageSelected)
		    {
			    Instantiate(Cabbage, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.CabbageSelected = false;
			    Globals.GridActivated = false;
			    PlayerPrefs.SetString(Island + ButtonName, "Cabbage");
		    }

		    if (Globals.CarrotSelected)
		    {
			    Instantiate(Carrots, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.CarrotSelected = false;
			    Globals.GridActivated = false;
			    PlayerPrefs.SetString(Island + ButtonName, "Carrot");
		    }

		    if (Globals.CornSelected)
		    {
			    Instantiate(Corn, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.CornSelected = false;
			    Globals.GridActivated = false;
			    PlayerPrefs.SetString(Island + ButtonName, "Corn");
		    }

		    // The band piece takes this square's sortingOrder, matching what Start does when it
		    // restores a BandL1 value.
		    if (Globals.BandL1)
		    {
			    var BandM1b = (GameObject)Instantiate(BandM1, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    BandM1b.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.BandL1 = false;
			    Globals.GridActivated = false;
			    PlayerPrefs.SetString(Island + ButtonName, "BandL1");
		    }

		    if (Globals.BandL2)
		    {
			    var BandM2b = (GameObject)Instantiate(BandM2, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    BandM2b.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.BandL2 = false;
			    Globals.GridActivated = false;
			    PlayerPrefs.SetString(Island + ButtonName, "BandL2");
		    }

		    if (Globals.BandL3)
		    {
			    var BandM3b = (GameObject)Instantiate(BandM3, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    BandM3b.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.BandL3 = false;
			    Globals.GridActivated = false;
			    PlayerPrefs.SetString(Island + ButtonName, "BandL3");
		    }

		    if (Globals.BandL4)
		    {
			    var BandM4b = (GameObject)Instantiate(BandM4, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    BandM4b.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.BandL4 = false;
			    Globals.GridActivated = false;
			    PlayerPrefs.SetString(Island + ButtonName, "BandL4");
		    }

		    if (Globals.BandL5)
		    {
			    var BandM5b = (GameObject)Instantiate(BandM5, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    BandM5b.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.BandL5 = false;
			    Globals.GridActivated = false;
			    PlayerPrefs.SetString(Island + ButtonName, "BandL5");
		    }

		    if (Globals.BandL6)
		    {
			    var BandM6b = (GameObject)Instantiate(BandM6, GameObject.FindGameObjectWithTag(ButtonName).transform.position, Quaternion.identity);
			    BandM6b.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
			    gameObject.GetComponent<SpriteRenderer>().enabled = false;
			    gameObject.GetComponent<BoxCollider2D>().enabled = false;
			    Globals.BandL6 = false;
			    Globals.GridActivated = false;
			    PlayerPrefs.SetString(Island + ButtonName, "BandL6");
		    }
	    }
    }
}
