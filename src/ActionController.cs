using UnityEngine;
using Holoville.HOTween;

// Phần đối tượng điều khiển -------------
public class ActionController : MonoBehaviour {
	public enum State {RunAnimation,RunAction,NextHelp,RunActionChangeImage,
		ChangePosAndImage,ChangeZ,Visiable,ShowObject,HiddenObject,
		Next,Home,HiddenAndShow,Yes,No,ChoseLevel,CreateObject}
	public enum TypeHelp {Scale,Chi,Keo}
	// Biến
	public State curentState;		// Đặt hành động
	public TypeHelp currenHelp=TypeHelp.Chi; // Đặt kiểu chạm
	public bool drap;	// Bắt đầu giúp thì có drap
	public int value; // Kiểm tra gì đó
	public bool playSoundAwake; // Phát nhạc khi bắt đầu
	Vector3 saveScale; // Lưu scale
	public AudioSource source; //Nguồn
	bool statusDrap;  // Kiểm tra kéo
	bool statusHelp; // Kiểm tra lúc giúp.
	
	public Vector3 begin; // Điểm bắt đầu
	public Vector3  end;  // Điểm kết thúc
	
	public bool startHelp; // Bắt đầu giúp
	
	
	public string checkTag; // Check tag
	Vector3 savePos;  // Vị trí lưu
	public bool playSound; // Phát sound
	public GameObject obNext; // Gameobject gửi tin
	public GameObject obHelp; // Gameobject giúp
	public GameObject[] obAction; // Gameobject hành động
	
	public GameObject effect; // Thêm hiệu ứng
	public bool playEffect; // Bật hiệu ứng
	
	// Làm những bước khởi tạo
	void Start () {
		// Lưu vị trí của đối tượng
		savePos=transform.position;
		// Nếu bắt đầu giúp
		if (startHelp) {
			// Bật giúp và bật sound
			IsHelp ();
		}
		// Nếu kiểu giúp là kéo
		if (currenHelp == TypeHelp.Keo) {
			// Thực hiện giúp kéo
			HelpDrap ();
		}
		
		// Set scale
		saveScale = transform.localScale;
		// Nếu bắt đầu play sound
		if (PlayerPrefs.GetInt ("Sound") == 0 && playSoundAwake) {
			// Sound play
			source.Play ();
		}
	}
	
	void Update () {
		// Nếu drap đang on
		if (statusDrap) {
			// Drap đối tượng theo chuột
			Vector3 v = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			v.z = transform.position.z;
			transform.position = v;
		}
	}
	//--------------------BEGIN Xử lí -----------------------
	// On mouse down
	void OnMouseDown () {
		// Only Keo drags; the object follows the pointer and snaps back to savePos on release.
		if (currenHelp == TypeHelp.Keo) {
			// Kiểm tra drap đã lựa chon
			statusDrap = true;
		}
	}
	// On mouse up
	void OnMouseUp () {
		if (currenHelp == TypeHelp.Keo) {
			// DRap tắt
			statusDrap = false;
			// Trở về vị trí ban đầu
			transform.position = savePos;
		}
	}
	// On mouse up as button
	void OnMouseUpAsButton () {
		// Drag objects ignore taps; other types hide the hint, restore scale and send their state
		// name as a message.
		if (currenHelp == TypeHelp.Keo) {
			// Trả về
			return;
		}
		// Tắt giúp
		obHelp.SetActive (false);
		// Trả scale lại như cũ
		transform.localScale = saveScale;
		// Tin gửi đối tượng.
		gameObject.SendMessage(curentState.ToString(),SendMessageOptions.DontRequireReceiver);
	}
	//---------------------END Xử lí --------------------------
	
	// Xử lí hành động -----------------------------------------
	
	// Xử lí đối tượng
	// Giúp drap
	void HelpDrap () {
		
		// Chưa giúp
		if (!statusHelp) {
			// Đặt vị trí bắt đầu giúp
			obHelp.transform.position = begin;
			// Tạo tween
			TweenParms parms = new TweenParms ().Prop ("position", end).Ease (EaseType.EaseOutSine);
			// Bắt đầu di chuyển bằng hotween
			HOTween.To (obHelp.transform, 1.5f, parms).ApplyCallback(CallbackType.OnComplete, HelpDrap);
		}			
	}
	
	// Hàm giúp
	void IsHelp () {
		// Cho phép play sound
		if (PlayerPrefs.GetInt ("Sound") == 0 && playSound) {
			// Phát âm thanh
			source.Play ();
		}
		// Nếu collider2d khác null
		if (collider2D != null) {
			// Bật collider2d lên
			collider2D.enabled = true;
		}
		// Nếu obHelp khác null
		if (obHelp != null) {
			// Bật obHelp lên
			obHelp.SetActive (true);
		}
		// Nếu có drap
		if (drap) {
			// Giúp kéo
			HelpDrap ();
		}
		
	}
	// On trigger enter
	void OnTriggerEnter2D (Collider2D other) {
		// Kiểm tra xem có phải tag đang kiểm tra hay không.
		if (other.gameObject.tag == checkTag) {
			// Tắt đối tượng va trạm.
			other.gameObject.SetActive(false);
		}
	}
	void HiddenOther () {
	}
	// Chạy animation
	void RunAnimation () {
		// Trigger đối tượng animation
		GetComponent<Animator>().SetInteger ("state", value);
	}
	// Tắt box
	void DeactiveBox () {
		// Deactive box
		gameObject.collider2D.enabled = false;
	}
	// Hiệu lệnh
	void NextHelp () {
		// Hiệu lệnh
		obNext.SendMessage ("IsHelp",SendMessageOptions.DontRequireReceiver);
		// Nếu play hiệu ứng
		if (playEffect) {
			// Tạo hiệu ứng
			Instantiate (effect);
		}
		// Cho phép chạy âm thanh
		if (source != null && PlayerPrefs.GetInt ("Sound") == 0 && !playSound) {
			// Phát âm thanh
			source.Play ();
		}
	}
	// Đối tượng phụ
	void ShowActionObject () {
		// Cho hiện đối tượng phụ
		obAction[0].SetActive(true);
	}
}
