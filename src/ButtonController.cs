/*
 * Turns a clicked button into one of several actions. A click sends a message named after the
 * chosen State value to this GameObject, so the method with that name runs: a scene load, a panel
 * swap, a screenshot capture or save, or stepping through hint images. Update makes the button
 * pulse while help is set, and other objects switch that on through the IsHelp message. Capture
 * must run before Save, because Capture fills the static byte buffer that Save writes to disk.
 * Several actions hide obClose, show obOpen and play source only when the "Sound" preference is 0.
 */
using UnityEngine;
using System.IO;
using Holoville.HOTween;

public class ButtonController : MonoBehaviour {

	/// <summary>
	/// Each value's name must match a method of this class exactly, because OnMouseUpAsButton
	/// dispatches by the enum name as a string.
	/// </summary>
	public enum State{
		Next,
		Home,
		NextState,
		BackState,
		MoreGame,
		StartGame,
		EndGame,
		Capture,
        UseNextImage,
        Close,
        Save,
        ShowOb,
		UseOb
	}
	public State curentState;
	/// <summary>
	/// Serves as the current level in Next and as the number of images UseNextImage cycles through.
	/// </summary>
	public int level;
	public GameObject obClose;
	public GameObject obOpen;
    private int checkTurn;
	public GameObject nextButton;
	public AudioSource source;
	public bool help;
	public GameObject effect;
    /// <summary>
    /// +1 while the pulse grows and -1 while it shrinks.
    /// </summary>
    private int direction;

    /// <summary>
    /// Index of the next image for UseNextImage; it wraps back to 0 when it reaches level.
    /// </summary>
    private int dem;

    /// <summary>
    /// Static, so a PNG captured by one button instance can be written out by the Save handler of
    /// another instance.
    /// </summary>
    private static byte[] bytes;
    public RenderTexture rt;

    public GameObject nextHelp;
	
	void Start () {
        direction = 1;
        dem = 0;
	}
	void Update () {
        if (help)
        {
            Vector3 r = this.transform.localScale;
            // The pulse bounces the y scale between 1 and 1.15 at deltaTime/3 per frame, so each
            // half swing takes about 0.45 s. x gets the same change, so it tracks y only if both
            // start equal.
            if (r.y >= 1.15f)
            {
                direction = -1;
            }
            if (r.y <= 1f)
            {
                direction = 1;
            }
            r.y += direction * Time.deltaTime / 3;
            r.x += direction * Time.deltaTime / 3;
            this.transform.localScale = r;
        }
	}





	 void  OnMouseEnter(){
		transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
	}
	 void  OnMouseExit(){
		transform.localScale = new Vector3(1, 1, 1); 
	}
	 void  OnMouseUpAsButton ()
    {
		// DontRequireReceiver makes a state with no matching method do nothing instead of raising
		// an error.
		gameObject.SendMessage(curentState.ToString(), SendMessageOptions.DontRequireReceiver);
    }

	void Home(){
        Application.LoadLevel("Home");
    }

	void Next(){
		// GetInt returns 0 for a missing key, so the sound plays when the preference has never
		// been set.
		if(PlayerPrefs.GetInt("Sound") == 0 && source != null){
			source.Play();
		}
        // Only raises the unlocked level. With 5 stored and level 3, 5 < 4 is false and 5 stays.
        // With 3 stored, it becomes 4.
        if (PlayerPrefs.GetInt("Level", 1) < level + 1)
        {
            PlayerPrefs.SetInt("Level", level + 1);
        }
        PlayerPrefs.SetInt("Scene", level + 1);
        // When the ads count is 4 or more, the scene is loaded directly by name. For example,
        // level 2 loads "Man3". Otherwise "Loading" is loaded.
        if (MyAdsManager.GetNumAdsShow() >= 4)
        {
            Application.LoadLevel("Man" + PlayerPrefs.GetInt("Scene", 1));
        }
        else
        {
            Application.LoadLevel("Loading");
        }
    }

	void NextState(){
		if (PlayerPrefs.GetInt("Sound") == 0 && source != null) {
			source.Play();
		} 
		obClose.SetActive(false);
		obOpen.SetActive(true);
		nextButton.SetActive(true);
		gameObject.SetActive(false);
	}

	void BackState()
    {
		if (PlayerPrefs.GetInt("Sound") == 0 && source != null) {
			source.Play();
		} 
        obClose.SetActive(false);
		obOpen.SetActive(true);
		nextButton.SetActive(true);
		gameObject.SetActive(false);
	}

	void MoreGame()
	{
        MyAdsManager.ShowMoreGame();

    }

	void StartGame()
	{
        Application.LoadLevel("ChoseLevel");
    }

	/// <summary>
	/// Hides this button's renderer and collider so it can't be pressed again, then moves the
	/// object tagged "Banh" to a fixed x and y over 2 s, keeping its z.
	/// </summary>
	void EndGame(){
		if(PlayerPrefs.GetInt("Sound") == 0)
			source.Play();
		obClose.SetActive (false);
		obOpen.SetActive(true);
		renderer.enabled = false;
		collider2D.enabled = false;
		GameObject go = GameObject.FindGameObjectWithTag ("Banh");
		Vector3 posEnd = go.transform.position;
		posEnd.x = -0.11f;
		posEnd.y = -.94f;
		// EaseInQuint starts slowly and ends fast. PlayEffect runs only after the tween has
		// finished.
		TweenParms paras = new TweenParms ().Prop ("position", posEnd).Ease(EaseType.EaseInQuint).OnComplete(PlayEffect);
		HOTween.To (go.transform, 2.0f, paras);


	}
	void PlayEffect(){
		nextButton.SetActive (true);
		GameObject go = GameObject.FindGameObjectWithTag ("Cam");
		go.SetActive (true);
	}
	void ShowEffect(){
		if(effect!=null)
			Instantiate (effect);
	}

    /// <summary>
    /// Stops the pulse, then shows image dem. With level 3, successive clicks show 0, 1, 2, 0 and
    /// so on.
    /// </summary>
    void UseNextImage()
    {
        help = false;
        ShowEffect();
        obOpen.GetComponent<UseImageControl>().Show(dem);
        dem++;
        if (dem >= level)
        {
            dem = 0;
        }
    }

    void Capture()
    {
        // Renders the main camera once into rt instead of to the screen.
        Camera cam = GameObject.Find("Main Camera").GetComponent<Camera>();
        cam.targetTexture = rt;
        cam.Render();
        RenderTexture.active = rt;
        Texture2D tex = new Texture2D(rt.width, rt.height, TextureFormat.ARGB32, false);
        // ReadPixels copies from the active RenderTexture, which is why rt was made active just
        // before.
        tex.ReadPixels(new Rect(0, 0, tex.width, tex.height), 0, 0);
        tex.Apply();
        
        if (PlayerPrefs.GetInt("Sound") == 0)
            source.Play();
        // The pivot at (0.5, 0.5) centres the sprite on the object that shows it.
        Sprite sprite = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(.5f,.5f));
        obOpen.SetActive(true);

        obOpen.GetComponent<ImageControl>().Show(sprite);

        bytes = tex.EncodeToPNG();

        // Clearing both lets the camera draw to the screen again.
        cam.targetTexture = null;
        RenderTexture.active = null; 
    }

    void Save()
    {
        obClose.SetActive(false);
        if (nextHelp != null)
        {
            nextHelp.SetActive(true);
            nextHelp.SendMessage("IsHelp", SendMessageOptions.DontRequireReceiver);
        }
        // The time stamp gives each save a distinct name down to the second. The bytes written are
        // those from the most recent Capture.
        string filePath = "/mnt/sdcard/MothMother Bath Saloner Bath Salon_" + System.DateTime.Now.ToString("HHmmssMMddyyyy") + ".png";
        File.WriteAllBytes(filePath, bytes);
        if (obOpen != null)
        {
            obOpen.SetActive(true);
        }
    }

    /// <summary>
    /// Does the same panel swap and hand-off to nextHelp as Save, but writes no file.
    /// </summary>
    void Close()
    {
        obClose.SetActive(false);
        if (obOpen != null)
        {
            obOpen.SetActive(true);
        }
        if (nextHelp != null)
        {
            nextHelp.SetActive(true);
            nextHelp.SendMessage("IsHelp", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Reached by SendMessage from other objects. It starts the pulse in Update.
    /// </summary>
    void IsHelp()
    {
        if (PlayerPrefs.GetInt("Sound") == 0 && source != null)
        {
            source.Play();
        }
        help = true;
    }

    void NotHelp()
    {
       help = false;
    }

    void ShowOb()
    {
        if (obOpen != null)
        {
            obOpen.SetActive(true);
        }
    }

    void UseOb()
    {

    }

}
