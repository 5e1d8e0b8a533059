/*
 * Drives a selectable character. Clicking stores its color and loads Loading; ChoseChar moves it
 * to chosePos, sends the other choices to endPos where they destroy themselves, and keeps this one
 * across scene loads. Help pulses its scale up and back and then passes the pulse on to nextHelp,
 * forming a chain. MoveAction moves it to chosePos and starts the lesson on the TT object, and
 * MoveDefault brings it back to its start height at x -5.
 */
using UnityEngine;
using Holoville.HOTween;

public class UseObject : MonoBehaviour
{
    public GameObject obOpen;
    public GameObject[] obClose;
	public GameObject nextHelp;
    public Vector3 endPos;
    public Vector3 chosePos;
    public bool isStart = false;
    Vector3 staticPos;
    Animator ani;
    public AudioSource source;
    public int color;

    // Use this for initialization
    void Start()
    {
        ani = GetComponent<Animator>();
        staticPos = transform.position;
        staticPos.x = -5f;
        if (isStart) Help();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseUpAsButton()
    {
        PlayerPrefs.SetInt("Color", color);
        PlayerPrefs.SetInt("Scene", 1);
        Application.LoadLevel("Loading");
    }

    public void ChoseChar()
    {
        collider2D.enabled = false;
        TweenParms parms = new TweenParms().Prop("position", chosePos).Ease(EaseType.EaseOutSine);
        HOTween.To(transform, 1f, parms).ApplyCallback(CallbackType.OnComplete, ShowOb);
        for (int i = 0; i < obClose.Length; i++)
        {
            // A null entry ends the loop and also skips DontDesTroy, so the character would not
            // persist into the next scene.
            if (obClose[i] == null) return;
            obClose[i].collider2D.enabled = false;
            obClose[i].GetComponent<UseObject>().MoveToEnd();
        }
		DontDesTroy ();
    }

    void ShowOb()
    {
        obOpen.SetActive(true);
    }

    public void MoveToEnd()
    {
        TweenParms parms = new TweenParms().Prop("position", endPos).Ease(EaseType.EaseOutSine);
        HOTween.To(transform, 1f, parms).ApplyCallback(CallbackType.OnComplete, Des);
    }

    public void Help()
    {
        // A disabled collider, as after ChoseChar, stops the help chain at this object.
        if (!collider2D.enabled)
            return;
        TweenParms parms = new TweenParms().Prop("localScale", new Vector3(1.1f, 1.1f, 1f)).Ease(EaseType.EaseOutSine);
        HOTween.To(transform, 0.75f, parms).ApplyCallback(CallbackType.OnComplete, Help2);
        if (PlayerPrefs.GetInt("Sound") == 0 && source != null)
        {
            // The first pulse, started by isStart, is silent; isStart is then cleared so later
            // pulses play the sound.
            if (!isStart)
                source.Play();
        }
        isStart = false;
    }

    void Help2()
    {
        TweenParms parms = new TweenParms().Prop("localScale", new Vector3(1f, 1f, 1f)).Ease(EaseType.EaseOutSine);
        HOTween.To(transform, 0.75f, parms).ApplyCallback(CallbackType.OnComplete, NextHelp);
    }

	void NextHelp ()
	{
		if (nextHelp == null)
			return;
		nextHelp.GetComponent<UseObject> ().Help ();
			
	}
    void Des()
    {
        // Needs a UiDialog-tagged object with at least three children; its third child is shown.
        GameObject.FindGameObjectWithTag("UiDialog").transform.GetChild(2).gameObject.SetActive(true);
        Destroy(this.gameObject);
    }

    public void DontDesTroy()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void MoveToDefault()
    {
        transform.position = staticPos;
    }
    public void MoveDefault()
    {
        TweenParms parms = new TweenParms().Prop("position", staticPos).Ease(EaseType.EaseOutSine);
        HOTween.To(transform, 1f, parms);
        ani.SetInteger("state", 0);
    }
    
    public void MoveAction()
    {
        TweenParms parms = new TweenParms().Prop("position", chosePos).Ease(EaseType.EaseOutSine);
        HOTween.To(transform, 1f, parms).ApplyCallback(CallbackType.OnComplete, Learn);
    }
    public void Learn()
    {
        // State 1 here and 0 in MoveDefault are values of the Animator's state parameter.
        ani.SetInteger("state", 1);
        GameObject.FindGameObjectWithTag("TT").GetComponent<Temp>().Learn();
    }

    public void Normal()
    {
    }
}
