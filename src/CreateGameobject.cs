/*
 * A clickable step in a sequence of hints. A click reveals item, hides the hint and disables this
 * collider, so the step can't fire twice. Unless end is set, it also moves the character toward
 * its end. IsHelp re-arms the step, and for end steps it moves the character back. EndTime hides
 * tt, spawns a copy of obHelp, passes IsHelp on to item and deactivates this object.
 */
using UnityEngine;

public class CreateGameobject : MonoBehaviour {
    private int id;
    public GameObject item;
    public GameObject obHelp;
    public GameObject tt;
    public GameObject charater;
    public bool end;
    public AudioSource source;

    
    void Start () {
	    
	}
	void Update () {
	}

	void OnMouseDown(){
		item.SetActive (true );
		obHelp.SetActive(false);
		// Stays disabled until IsHelp turns it back on.
		collider2D.enabled = false;
		if (charater != null && !end) {
			charater.GetComponent<StatusChar>().MoveToEnd();
		}

	}

    void IsHelp()
    {
        collider2D.enabled = true;
        obHelp.SetActive(true);
        if (tt != null)
        {
            tt.SetActive(true);
        }
        if (charater != null && end) {
			charater.GetComponent<StatusChar>().MoveToBegin();
		}
        if (PlayerPrefs.GetInt("Sound") == 0 && source != null)
        {
            source.Play();
        }
    }

 	void EndTime(){
        tt.SetActive(false);
        Instantiate(obHelp);
        item.SendMessage("IsHelp", SendMessageOptions.DontRequireReceiver);
        gameObject.SetActive(false);
    }

}
