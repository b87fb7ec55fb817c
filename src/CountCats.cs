/*
 * Each frame, sets the volume of six music tracks by whether any object with the matching cat tag
 * exists in the scene. For each instrument it finds all objects with that tag and stores them in
 * the matching array. It then sets the AudioSource on the matching music object to volume 1 if at
 * least one was found, or to 0 if none was.
 */
using UnityEngine;
[System.Serializable]
public class CountCats : MonoBehaviour
{
    public GameObject[] Drums;
    public GameObject[] Piano;
    public GameObject[] Cymbols;
    public GameObject[] Singing;
    public GameObject[] Bass;
    public GameObject[] Guitar;

    public GameObject DrumMusic;
    public GameObject PianoCat;
    public GameObject CymbolCat;
    public GameObject SingingCat;
    public GameObject BassCat;
    public GameObject GuitarCat;

    public virtual void Update()
    {
	    // The arrays are refilled every frame, so anything set in the Inspector is overwritten,
	    // and a cat added or removed is heard from the next frame.
	    Drums = GameObject.FindGameObjectsWithTag("DrumCat");
	    if (Drums.Length >= 1)
		    DrumMusic.GetComponent<AudioSource>().volume = 1;
	    else
		    DrumMusic.GetComponent<AudioSource>().volume = 0;

	    Piano = GameObject.FindGameObjectsWithTag("PianoCat");
	    if (Piano.Length >= 1)
		    PianoCat.GetComponent<AudioSource>().volume = 1;
	    else
		    PianoCat.GetComponent<AudioSource>().volume = 0;

	    Cymbols = GameObject.FindGameObjectsWithTag("CymbolCat");
	    if (Cymbols.Length >= 1)
		    CymbolCat.GetComponent<AudioSource>().volume = 1;
	    else
		    CymbolCat.GetComponent<AudioSource>().volume = 0;

	    Singing = GameObject.FindGameObjectsWithTag("SingingCat");
	    if (Singing.Length >= 1)
		    SingingCat.GetComponent<AudioSource>().volume = 1;
	    else
		    SingingCat.GetComponent<AudioSource>().volume = 0;

	    Bass = GameObject.FindGameObjectsWithTag("BassCat");
	    if (Bass.Length >= 1)
		    BassCat.GetComponent<AudioSource>().volume = 1;
	    else
		    BassCat.GetComponent<AudioSource>().volume = 0;

	    Guitar = GameObject.FindGameObjectsWithTag("GuitarCat");
	    if (Guitar.Length >= 1)
		    GuitarCat.GetComponent<AudioSource>().volume = 1;
	    else
		    GuitarCat.GetComponent<AudioSource>().volume = 0;
    }
}
