using UnityEngine;

/// <summary>
/// Sends its index to whichever of UseImageControl and NenController obRun carries; both get it if
/// both are present.
/// </summary>
public class PickItem : MonoBehaviour {
	public GameObject obRun;
	public int index;
	public GameObject effect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseUpAsButton()
	{
		if(obRun.GetComponent<UseImageControl>() != null)
			obRun.GetComponent<UseImageControl>().Show(index);
		if(obRun.GetComponent<NenController>() != null)
			obRun.GetComponent<NenController>().Show(index);
		Instantiate(effect);
	}
}
