using UnityEngine;

/// <summary>
/// Spawns the effect at the first child's position on every contact with a same-tagged object.
/// </summary>
public class Itemman12 : MonoBehaviour {
	GameObject obTrigger;
	public GameObject effect;
	public int index;
	bool check;
	bool checkDrap;
	bool checkTrigger;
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
			Instantiate(effect,transform.GetChild(0).position,Quaternion.identity);	
		}
	}
}
