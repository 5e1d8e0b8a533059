/*
 * Plays a character's reactions. Meu shows obMeu and plays meu, then hides obMeu again after 2 s.
 * Yeah plays cuoi. Both sounds play only when the "Sound" preference is 0.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour {
    public enum State
    {
        Khoc,
        Cuoi,
        Binhthuong,
        An,
        Uong,
		Meu,
		BTMeu
	}

    public State curentState = State.Binhthuong;
    public AudioSource khoc;
    public AudioSource cuoi;
	public AudioSource meu;
	public GameObject obMeu;
	public GameObject obKhoc;

   
    Animator ani;
    public AudioSource uong;
    void Start()
    {
    }

    void Update()
    {
       
    }
	public void Meu(){
		obMeu.SetActive (true);
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			meu.Play();
		}
		// Invoked by name, so Binhthuong must keep that exact name.
		Invoke ("Binhthuong" , 2f);
	}
	public void Binhthuong(){
		obMeu.SetActive (false);
	}
	public void Yeah(){
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			cuoi.Play();
		}
	}
}
