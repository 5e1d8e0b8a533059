/*
 * Works as a level-select button. Levels above the saved "Level" value, which defaults to 1, are
 * locked by disabling the collider and dimming the sprite. Clicking an unlocked level stores it as
 * "Scene" and loads the Loading scene, which then loads "Man" plus that number.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

	public int level;
	public GameObject effect;
	bool status;
	Animator ani;
	float sec;
	// Use this for initialization
	void Start () {
		ani = GetComponent<Animator>();
		// For example, with "Level" saved as 3, levels 1 to 3 stay clickable and level 4 is
		// dimmed.
		if(level>PlayerPrefs.GetInt("Level",1))
		{
			Off();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Off(){
		collider2D.enabled = false;
		Color cl = GetComponent<SpriteRenderer>().color;
		cl.a = .7f;
		GetComponent<SpriteRenderer>().color= cl;
	}
	void OnMouseEnter()
	{
		Instantiate(effect,transform.position,Quaternion.identity);
	}

	void OnMouseExit()
	{

	}
	void OnMouseUpAsButton()
	{
		PlayerPrefs.SetInt("Scene",level);
		Application.LoadLevel("Loading");
	}

	void Jump()
	{
		ani.SetInteger("state",1);
	}
	void SetDefaultState()
	{
		ani.SetInteger("state",0);
	}
}
