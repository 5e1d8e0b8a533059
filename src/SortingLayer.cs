using UnityEngine;

/// <summary>
/// Forces sorting order 7 in Awake, before any Start runs.
/// </summary>
public class SortingLayer : MonoBehaviour {
	void Awake()
	{
		renderer.sortingOrder = 7;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
