using UnityEngine;

/// <summary>
/// Applies the saved Color index to all sub images at start; with none saved the index is 0.
/// </summary>
public class SetCharBegin : MonoBehaviour {
	public GameObject[] sub;
	// Use this for initialization
	void Start () {
		for(int i =0;i<sub.Length;i ++)
		{
			sub[i].GetComponent<UseImageControl>().Show(PlayerPrefs.GetInt("Color"));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
