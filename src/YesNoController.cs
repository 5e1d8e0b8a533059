/*
 * A hover-scaled button: yes quits the application, otherwise it hides its grandparent dialog.
 */
using UnityEngine;

public class YesNoController : MonoBehaviour {

	public bool yes;
	void Start () {
	
	}
	
	void Update () {
	
	}
	/// <summary>
	/// Grows to 1.2 while hovered; OnMouseExit and a click restore it to 1.
	/// </summary>
	void OnMouseEnter()
	{
		transform.localScale=new Vector3(1.2f,1.2f,1);
	}
	void OnMouseExit()
	{
		transform.localScale=new Vector3(1,1,1);
	}
	void OnMouseUpAsButton()
	{
		if(yes){Yes();}
		else No();
		transform.localScale=new Vector3(1,1,1);
	}
	void Yes()
	{
        Application.Quit();
	}
	void No()
	{
		transform.parent.parent.gameObject.SetActive(false);
	}
}
