using UnityEngine;

/// <summary>
/// Passes one image index to every sub object.
/// </summary>
public class NenController : MonoBehaviour {

	public GameObject[] sub;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Show(int index)
	{
		for(int i =0;i<sub.Length;i ++)
		{
			sub[i].GetComponent<UseImageControl>().Show(index);
		}
	}
}
