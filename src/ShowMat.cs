/*
 * Each press cycles through images 0 to level. It writes the current id into preTT's
 * UseImageControl and shows the next index on this object. It then advances and wraps id and
 * instantiates a copy of preTT.
 */
using UnityEngine;

public class ShowMat : MonoBehaviour {
	int id;
	public int level;
	public GameObject preTT;
	public GameObject check;
	public GameObject open;
	public GameObject obHelp;
	public bool checkList;
	// Use this for initialization
	void Start () {
		id = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		if(obHelp != null)
			obHelp.SetActive(true);
		preTT.GetComponent<UseImageControl>().id = id;
		// With level 3 and id starting at 1, successive presses give preTT the ids 1, 2, 3 and 0.
		// This object shows 2, 3, 0 and 1.
		if(id +1 >level)
		{
			gameObject.GetComponent<UseImageControl>().Show(0);
		}
		else
		gameObject.GetComponent<UseImageControl>().Show(id +1);
		id ++;
		if(id>level)
			id = 0;
		check =Instantiate(preTT) as GameObject;
		if(checkList == true)
			transform.parent.gameObject.GetComponent<SubGameObjectController>().DeActiveBox();

	}
}
