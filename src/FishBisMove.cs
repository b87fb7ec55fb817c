/*
 * Moves this object toward the object tagged FishPot at speed units per second. On touching it,
 * adds one biscuit, saves the total as Coins, sets the harvest tutorial flag and destroys itself.
 */
using UnityEngine;
[System.Serializable]
public class FishBisMove : MonoBehaviour
{
    public GameObject target;
    public float speed;

    public virtual void Update()
    {
	    target = GameObject.FindGameObjectWithTag("FishPot");
	    var step = speed * Time.deltaTime;
	    transform.position = Vector3.MoveTowards(transform.position, target.transform.position, step);
    }

    public virtual void OnTriggerEnter2D(Collider2D thing)
    {
	    if (thing.tag == "FishPot")
	    {
		    Globals.Biscuits = Globals.Biscuits + 1;
		    PlayerPrefs.SetInt("Coins", Globals.Biscuits);
		    Globals.HarvestTutorial = true;
		    Destroy(this.gameObject);
	    }
    }
}
