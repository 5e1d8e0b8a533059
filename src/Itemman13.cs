/*
 * Counts same-tag contacts on this object. The first contact of a cycle hides child 0, and each
 * contact plays source when sound is on. On the third contact it shows the image whose id the
 * other object carries, destroys that object, and starts the effect, a random sound and the UI
 * box.
 */
using UnityEngine;

public class Itemman13 : MonoBehaviour {
	GameObject obTrigger;
	int checkTrigger;
	public GameObject effect;
	public AudioSource source;
	public int index;
	public GameObject sourceRd;
	public GameObject ui;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == gameObject.tag)
		{

			obTrigger = other.gameObject;
			if(checkTrigger ==0)
				transform.GetChild(0).gameObject.SetActive(false);
			checkTrigger++;
			if(PlayerPrefs.GetInt("Sound")==0 && source != null)
				source.Play();
			// Contacts one and two only count. The third completes the cycle and resets the count
			// to 0, so the next contact starts a new cycle.
			if(checkTrigger>=3)
			{
				gameObject.GetComponent<UseImageControl>().Show(obTrigger.GetComponent<UseImageControl>().id);
				checkTrigger = 0;
				Destroy(obTrigger);

				Instantiate(effect,transform.position,Quaternion.identity);
				sourceRd.GetComponent<SoundList>().PlayRandom();
				ui.GetComponent<SubGameObjectController>().ActiveBox();
			}
		}
	}
}
