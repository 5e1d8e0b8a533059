using UnityEngine;

/// <summary>
/// Applies the sorting order and layer id set in the inspector.
/// </summary>
public class SetLayer : MonoBehaviour {

	public int layerIndex;
	public int orderLayer;
	// Use this for initialization
	void Start () {
		renderer.sortingOrder = orderLayer;
		renderer.sortingLayerID = layerIndex;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
