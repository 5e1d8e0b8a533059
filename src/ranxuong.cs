using UnityEngine;

public class ranxuong : MonoBehaviour
{
	public GameObject effect;
	public GameObject next;
	public GameObject may;
	/// <summary>
	/// Static, so the count is shared by the instances; each Start sets it back to 3.
	/// </summary>
	public static int check=3;
	public GameObject charater;
	void Start ()
	{
		check=3;
	}

	void Update ()
	{
	
	}
	void OnMouseDown(){
		check--;
		// The last tap runs End before this object is hidden.
		if(GetCount()==0){
			End();
		}
		gameObject.SetActive(false);
	}
	public static int GetCount(){
		return check;
	}
	void End(){
		next.SendMessage("IsHelp",SendMessageOptions.DontRequireReceiver);
		transform.parent.parent.gameObject.SetActive(false);
		Instantiate(effect);
		may.GetComponent<ActionControl>().EndDrap();
		charater.GetComponent<CharacterController>().curentState=CharacterController.State.Binhthuong;
		charater.GetComponent<CharacterController>().Binhthuong();
	}
}
