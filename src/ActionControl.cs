using UnityEngine;
using Holoville.HOTween;

// Phần đối tượng điều khiển -------------
public class ActionControl : MonoBehaviour {
	public enum State {RunAnimation,RunAction,NextHelp,RunActionChangeImage,ChangeImage,ChangeZ,Visiable,ShowObject,HiddenObject,
		Next,Home,HiddenAndShow,Yes,No,ChoseLevel,CreateObject,Dacbiet,Plus,}
		public enum TypeHelp {Scale,Chi,Keo,Keo2,Keo3}
				// Biến
		public State curentState;		// Đặt hành động
		public TypeHelp currenHelp=TypeHelp.Chi; // Đặt kiểu chạm
		public bool drap;	// Bắt đầu giúp thì có drap
		public int value; // Kiểm tra gì đó
		public bool playSoundAwake; // Phát nhạc khi bắt đầu
		bool checkTrigger;
		Vector3 saveScale; // Lưu scale
		public AudioSource source; //Nguồn
		public bool statusDrap;  // Kiểm tra kéo
		bool statusHelp; // Kiểm tra lúc giúp.
		
		public Vector3 begin; // Điểm bắt đầu
		public Vector3  end;  // Điểm kết thúc
		public Vector3 posAction; // Vị trí hành động
		
		public bool startHelp; // Bắt đầu giúp
		
		
		public string checkTag; // Check tag
		
		Vector3 savePos;  // Vị trí lưu
		public bool playSound; // Phát sound
		public static int indexCheck;
		public string messTrigger;
		public GameObject obNext; // Gameobject gửi tin
		public GameObject obHelp; // Gameobject giúp
		public GameObject[] obAction; // Gameobject hành động
		
		public GameObject effect; // Thêm hiệu ứng
		public bool playEffect; // Bật hiệu ứng
		
		Animator ani;
		GameObject obTrigger;
		public Collider2D boxChange;
		bool isStatic;
		// Làm những bước khởi tạo
		void Start () {
				// A new level counts its hits from 0 again.
				indexCheck=0;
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
		// Tạo animator
		ani = GetComponent<Animator>();
		}

		/// <summary>
		/// While dragging, the object follows the pointer but keeps its own z so sorting and
		/// collision depth do not change.
		/// </summary>
		void Update () {
				// Nếu drap đang on
				if (statusDrap) {
						// Drap đối tượng theo chuột
						Vector3 v = Camera.main.ScreenToWorldPoint (Input.mousePosition);
						v.z = transform.position.z;
						transform.position = v;
				}
				if (checkTrigger) {
						Color tmp=obTrigger.GetComponent<SpriteRenderer>().color;
						// Fades the touched object by 0.008 alpha per frame, so full opacity fades
						// out in about 125 frames, frame-rate dependent.
						tmp.a-=0.008f;
						obTrigger.GetComponent<SpriteRenderer>().color=tmp;
						// When fully faded, the next step starts and this object is disabled,
						// which ends its own Update.
						if(tmp.a<=0){
								checkTrigger=false;
				obTrigger.SetActive(false);
								NextHelp();
								statusDrap=false;
								statusHelp=true;
								this.gameObject.SetActive(false);

						}
				
				}
		}
	//--------------------BEGIN Xử lí -----------------------
	// On mouse down
	void OnMouseDown () {
				// All three drag types start dragging on press; Keo3 and Keo2 also change the hint
				// and may show the first action object.
				if (currenHelp == TypeHelp.Keo || currenHelp == TypeHelp.Keo2 || currenHelp == TypeHelp.Keo3) {
						// Kiểm tra drap đã lựa chon
						statusDrap = true;
				}
				// Nếu kiểu giúp là keo 3 action
				if (currenHelp == TypeHelp.Keo3) {
						obHelp.SetActive (false);
						if (curentState == State.Dacbiet) {
								obAction[0].SetActive(true);		
						}
				}
				if (currenHelp == TypeHelp.Keo2) {
						HelpDrap2();
						if (curentState == State.Dacbiet) {
								obAction[0].SetActive(true);		
						}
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
				if (currenHelp == TypeHelp.Keo3) {
						// Only a drag that started here is released; Plus resets the local
						// position to begin, other states go back to the saved world position.
						if(statusDrap){
				statusDrap=false;
				if(curentState==State.Plus){
					transform.localPosition=begin;
				}else
								transform.position = savePos;
								// A positive value brings the hint back after release; Dacbiet
								// also shows the second child, so that child must exist.
								if(value>0){
										obHelp.SetActive(true);
										if(curentState==State.Dacbiet){
												transform.GetChild(1).gameObject.SetActive(true);
										}
								}
			
						}
						
				}
				if (currenHelp == TypeHelp.Keo2) {
						if (!statusHelp) {
								// DRap tắt
								statusDrap = false;
								if (curentState == State.Dacbiet) {
										obAction [0].SetActive (false);
										isStatic=true;
								}
				// After a Dacbiet release the object stays where it was dropped, skipping the
				// return to start for this and later releases.
				if(isStatic)
					return;
								// Trở về vị trí ban đầu
								transform.position = savePos;
								obHelp.transform.position=begin;
						}
						
				}

		}
	// On mouse up as button
	void OnMouseUpAsButton () {
				// Drag types never act as a button; taps only count for Scale and Chi.
				if (currenHelp == TypeHelp.Keo || currenHelp == TypeHelp.Keo2 || currenHelp == TypeHelp.Keo3) {
						// Trả về
						return;
				}
				// Tắt giúp
				obHelp.SetActive (false);
				// Trả scale lại như cũ
				transform.localScale = saveScale;
				// Tin gửi đối tượng.
		gameObject.SendMessage (curentState.ToString (),SendMessageOptions.DontRequireReceiver);
		}
	
	//---------------------END Xử lí --------------------------
	
	// Xử lí hành động -----------------------------------------
	
	// Xử lí đối tượng
	// Đổi hình ảnh
	void ChangeImage () {
				// Tắt box Collider
				collider2D.enabled = false;
				// Đổi hình ảnh và gửi value đi
				GetComponent<UseImageControl>().Show(value);
				print ("OK");
				// Nếu cho phép play sound
				if (PlayerPrefs.GetInt ("Sound") == 0) {
						// Play sound
						source.Play ();
				}
				// Next giúp
						Invoke ("NextHelp", 5f);
		}
	// Giúp drap
	void HelpDrap () {
				
				// Chưa giúp
				if (!statusHelp) {
						// Đặt vị trí bắt đầu giúp
						obHelp.transform.position = transform.position;
						// Tạo tween
						TweenParms parms = new TweenParms ().Prop ("position", end).Ease (EaseType.EaseOutSine);
						// Bắt đầu di chuyển bằng hotween
						HOTween.To (obHelp.transform, 1.5f, parms).ApplyCallback(CallbackType.OnComplete, HelpDrap);
				}			
		}
	// Giúp drap 2
		void HelpDrap2 () {
		
				obHelp.transform.position = end;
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
				// Nếu kiểu giúp là keo2
				if (currenHelp == TypeHelp.Keo2) {
						// Vị trí hiện tại là vị trí giúp
						obHelp.transform.position=begin;
				}
				// Nếu kiểu giúp là keo3
				if (currenHelp == TypeHelp.Keo3) {
						// Cho hiện đối tượng hành động
						for(int i=0;i<obAction.Length;i++){
								obAction[i].SetActive(true);
						}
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
			if(currenHelp==TypeHelp.Keo2){
				obHelp.SetActive(false);
			}
			obTrigger=other.gameObject;
						// Tin gửi
			
			gameObject.SendMessage (messTrigger,SendMessageOptions.DontRequireReceiver);
				}
		}

	void OnTriggerExit2D(Collider2D other){
		// Leaving the tagged object stops an unfinished fade.
		if(other.gameObject.tag==checkTag)
			checkTrigger=false;
	}

	void Binhphun () {
		obTrigger.transform.GetChild(0).gameObject.SetActive(true);
		obTrigger.collider2D.enabled=false;
				// indexCheck is static and shared by every instance; the sixth hit in total ends
				// the step and resets it to 0, as does Start.
				indexCheck++;
		if (indexCheck == 6) {
						obAction[0].SetActive(false);
			statusDrap=false;
			statusHelp=true;
			transform.position=savePos;

						collider2D.enabled = false;
						obHelp.SetActive (false);
			NextHelp();
						indexCheck=0;
		}
	}
	void Voiphun(){
		// Starts the fade of obTrigger in Update, which ends the step once it is invisible.
		checkTrigger=true;

	
	}

	void Lausan () {
		obTrigger.transform.GetChild(0).gameObject.SetActive(true);
		obTrigger.collider2D.enabled=false;
		indexCheck++;
			if (indexCheck == 6) {
						statusDrap=false;
						statusHelp=true;
				transform.position=savePos;
						collider2D.enabled = false;
						obHelp.SetActive (false);
						NextHelp();
				indexCheck=0;

		}
		}

	// Hiệu lệnh
	void NextHelp () {
				// Hiệu lệnh
		if(!obNext.activeSelf)
			obNext.SetActive(true);
				// Gửi lệnh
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
	// Chạy animation
	void RunAnimation () {
				// Set animator
		ani.SetInteger ("state", 1);
		}
	// Tắt box
	void DeactiveBox () {
				// Deactive box
		collider2D.enabled = false;
		}
	// Di chuyển đối tượng đến vị trí ban đầu
	public void EndDrap () {
				
				// Khởi tạo tween
				TweenParms t = new TweenParms ().Prop ("position", savePos).Ease (EaseType.EaseOutSine);
				// Bắt đầu tween
				HOTween.To (this.transform, 1.5f, t);
		}
	// Di chuyển đến vị trí ban đầu
	public void MoveSave () {
				// Khởi tạo tween
				TweenParms t = new TweenParms ().Prop ("position", savePos).Ease (EaseType.EaseOutSine);
				// Bắt đầu tween
				HOTween.To (this.transform, 1.5f, t);
		}
	// Ẩn đối tượng
	void HiddenObject () {
				// obAction must have at least one element.
				obAction [0].SetActive (false);
				NextHelp ();
		}
}
