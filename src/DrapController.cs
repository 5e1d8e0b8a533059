/*
 * A draggable tool for one step of a task. Pressing makes it follow the pointer and moves the hint
 * to endHelp. Releasing, except for KeoRun, puts it back at savePos and restores the hint. When
 * the tool enters a trigger whose tag equals the tag field, that object is stored in obTrigger and
 * mess is sent to this object, which selects one of the effect handlers. The handlers compare the
 * static indexCheck with a target. When it is reached, they disable the colliders, hand over to
 * obNext through NextHelp and often hide this object. indexCheck is shared by every instance, and
 * any instance's Start resets it to 0.
 */
using UnityEngine;
using Holoville.HOTween;
public class DrapController : MonoBehaviour
{
    /// <summary>
    /// Rac hands hint display to the parent's SubGameObjectController. Multi points the hint at the
    /// first visible obAction. KeoRun skips all release handling, so the tool keeps following the
    /// pointer after release.
    /// </summary>
    public enum TypeHelp
    {
        Keo,
        KeoRun,
        KeoRunKeo,
        Multi,
        Rac
        
    }
    public bool startHelp;
    public bool playSource;
    public bool playEffect;
    public TypeHelp currenHelp;
    /// <summary>
    /// This field, not the object's own tag, is what colliders are matched against in the trigger
    /// callbacks.
    /// </summary>
    public string tag;
    public string mess;
    /// <summary>
    /// Target count for indexCheck, at which most handlers finish the step.
    /// </summary>
    public int checkIndex;
    public GameObject obNext;
    public GameObject obHelp;
    /// <summary>
    /// The hint sits at beginHelp while idle and moves to endHelp during a drag. An endHelp z of 10
    /// hides the hint instead.
    /// </summary>
    public Vector3 beginHelp;
    public Vector3 endHelp;

    public Vector3 actionPos;

    /// <summary>
    /// Element 0 is the idle collider. Element 1, if present, replaces it while dragging.
    /// </summary>
    public Collider2D[] listBox;
    public GameObject[] obAction; 
    public AudioSource source;
    public GameObject effect;
    public static int indexCheck;
    private GameObject obTrigger;
    /// <summary>
    /// Where the tool returns on release. It is set in Start and updated by SavePosition.
    /// </summary>
    private Vector3 savePos;
    Animator ani;

	void Start () {
        indexCheck = 0;
        savePos = this.transform.position;
        if (startHelp)
        {
            IsHelp();
        }
        ani = GetComponent<Animator>();
	}

    /// <summary>
    /// statusDrap means following the pointer. checkTrigger means fading obTrigger. checkHelp means
    /// release shows the hint again. startCheck is true only while pressed.
    /// </summary>
    bool statusDrap;
    bool checkTrigger;
    bool checkHelp;
    bool startCheck;
	void Update () {
        if (statusDrap)
        {
            Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            v.z = transform.position.z;
            transform.position = v;

        }
        if (checkTrigger)
        {
            Color color = obTrigger.GetComponent<SpriteRenderer>().color;
            // Alpha drops 0.008 per frame, so a fully opaque sprite takes 125 frames to vanish
            // (about 2 s at 60 fps).
            color.a -= 0.008f;
            obTrigger.GetComponent<SpriteRenderer>().color = color;
            // Once the sprite has vanished, it is hidden and counted. If the count reaches
            // checkIndex, the next step starts and this tool is hidden.
            if (color.a <= 0)
            {
                checkTrigger = false;
                obTrigger.SetActive(false);
                indexCheck++;
                Instantiate(effect, transform.position, Quaternion.identity);
                if (indexCheck == checkIndex)
                {
                    NextHelp();
                    gameObject.SetActive(false);
                }
                statusDrap = false;
                MultiHelp();
            }
        }
	}

    void OnMouseDown()
    {
        statusDrap = true;
        startCheck = true;
        // Swaps to the dragging collider.
        if (listBox.Length > 1)
        {
            listBox[1].enabled = true;
            listBox[0].enabled = false;
        }
        if (currenHelp == TypeHelp.Rac)
        {
            transform.parent.gameObject.GetComponent<SubGameObjectController>().EndHelp();
        }
        else if (currenHelp != TypeHelp.Multi)
        {
            if (endHelp.z == 10)
            {
                obHelp.SetActive(false);
                return;
            }
            obHelp.transform.position = endHelp;
        }
        else
        {
            MultiHelp();
        }
    }
    void OnMouseUp()
    {
        startCheck = false;
        // For KeoRun the tool stays where it was released and keeps following.
        if (currenHelp == TypeHelp.KeoRun)
        {
            return;
        }
        statusDrap = false;
        transform.position = savePos;
        if (currenHelp == TypeHelp.Rac)
        {
            transform.parent.gameObject.GetComponent<SubGameObjectController>().IsHelp();
        }
        else
        {
            if (checkHelp)
            {
                obHelp.SetActive(true);
                obHelp.transform.position = beginHelp;
            }
            // Restores the idle collider and, when present, turns off the dragging one.
            if (listBox.Length > 1)
            {
                listBox[1].enabled = false;
            }
            listBox[0].enabled = true;
            if (ani != null)
            {
                ani.SetInteger("state", 0);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == tag)
        {
            if (currenHelp != TypeHelp.Rac)
            {
                obHelp.SetActive(false);
            }
            print("KNG");
            obTrigger = other.gameObject;
            // mess must name one of the handlers below.
            gameObject.SendMessage(mess, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == tag)
        {
            // Leaving the target stops the fade that PhunNuoc2 started.
            checkTrigger = false;
        }
    }

    /// <summary>
    /// Places the hint on the first obAction that is both active and has its renderer enabled. If
    /// none qualifies, the hint stays where it was.
    /// </summary>
    void MultiHelp()
    {
        obHelp.SetActive(true);

        for (int i = 0; i < obAction.Length; i++)
        {
            if (obAction[i].activeSelf && obAction[i].renderer.enabled)
            {
                obHelp.transform.position = obAction[i].transform.position;
                break;
            }
            
        }
    }


    /// <summary>
    /// Reached by SendMessage from the previous step. Setting checkHelp makes later releases
    /// restore the hint.
    /// </summary>
    void IsHelp()
    {
        checkHelp = true;
        PlaySource();
        if (!listBox[0].enabled)
        {
            listBox[0].enabled = true;
        }
        if (obHelp != null)
        {
            obHelp.SetActive(true);
            obHelp.transform.position = beginHelp;
        }
    }

    /// <summary>
    /// With every collider off, the tool can be neither dragged nor triggered again.
    /// </summary>
    void DeactiveBox()
    {
        for (int i = 0; i < listBox.Length; i++)
        {
            listBox[i].enabled = false;
        }
    }

    void NextHelp()
    {
        // obNext is activated before the message so it can receive IsHelp.
        obNext.SetActive(true);
        obNext.SendMessage("IsHelp", SendMessageOptions.DontRequireReceiver);
        PlaySource();
        if (playEffect)
        {
            Instantiate(effect);
        }
    }

    void PlaySource()
    {
        if (PlayerPrefs.GetInt("Sound") == 0 && playSource)
        {
            source.Play();
        }
    }

#region effect
    /// <summary>
    /// Shows the target's first child and disables its collider so the same target counts once.
    /// This handler finishes at a fixed count of 11 rather than at checkIndex.
    /// </summary>
    void Binhphun()
    {
        obTrigger.transform.GetChild(0).gameObject.SetActive(true);
        obTrigger.collider2D.enabled = false;
        indexCheck++;
        if (indexCheck == 11)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            statusDrap = false;
            transform.position = savePos;
            DeactiveBox();
            checkHelp = false;
            obHelp.SetActive(false);
            NextHelp();
            indexCheck = 0;

        }

    }

    /// <summary>
    /// Acts only while the tool is pressed. This handler only reads indexCheck, and &gt;= lets a
    /// count past the target finish the step too.
    /// </summary>
    void Kill()
    {
        if (!startCheck)
        {
            return;
        }
        obTrigger.GetComponent<ItemControl>().Die();
        print(indexCheck);
        if (indexCheck >= checkIndex)
        {
            NextHelp();
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fades the target. The finish check reads indexCheck without changing it, then resets it,
    /// turns everything off and starts the next step.
    /// </summary>
    void Banchai()
    {
        ItemControl item = obTrigger.GetComponent<ItemControl>();
        item.FadeOut3();
        if (indexCheck == checkIndex)
        {
            indexCheck = 0;
            DeactiveBox();
            statusDrap = false;
            checkHelp = false;
            gameObject.SetActive(false);
            NextHelp();
        }
    }
    void Maysay()
    {
        ItemControl item = obTrigger.GetComponent<ItemControl>();
        item.FadeOut2();
        if (indexCheck == checkIndex)
        {
            // Needs obAction to have at least one element.
            obAction[0].SetActive(false);
            indexCheck = 0;
            DeactiveBox();
            statusDrap = false;
            checkHelp = false;
            NextHelp();
            gameObject.SetActive(false);
        }
    }

    void PhunNuoc()
    {
        // Hides the element at the current count before raising it. With checkIndex 3, elements 0,
        // 1 and 2 are hidden, so obAction needs at least checkIndex entries.
        obAction[indexCheck].SetActive(false);
        indexCheck++;
        if (indexCheck == checkIndex)
        {
            indexCheck = 0;
            obTrigger.SetActive(false);
            DeactiveBox();
            NextHelp();
            gameObject.SetActive(false);
            
        }
    }
    void PhunNuoc2()
    {
        // Starts the per-frame fade in Update.
        checkTrigger = true;
        
    }
    
    void Launha()
    {
        ItemControl item = obTrigger.GetComponent<ItemControl>();
        item.FadeOut2();
        // Finishes at a count of 1 whatever checkIndex is. The tool stays active and glides back,
        // and every obAction is hidden.
        if (indexCheck == 1)
        {
            indexCheck = 0;
            DeactiveBox();
            statusDrap = false;
            checkHelp = false;
            // statusDrap is cleared just before, so Update doesn't overwrite the tween's position.
            EndDrap();
            NextHelp();
            DeactiveObAction();
        }
    }
    void Cobon()
    {
        ItemControl item = obTrigger.GetComponent<ItemControl>();
        item.FadeOut3();
        if (indexCheck == checkIndex)
        {
            indexCheck = 0;
            DeactiveBox();
            statusDrap = false;
            checkHelp = false;
            gameObject.SetActive(false);
            NextHelp();
        }
    }
    void QuetMacNhen()
    {
        ItemControl item = obTrigger.GetComponent<ItemControl>();
        item.FadeOut2();
        if (indexCheck == checkIndex)
        {
            indexCheck = 0;
            DeactiveBox();
            statusDrap = false;
            checkHelp = false;
            gameObject.SetActive(false);
            NextHelp();
            DeactiveObAction();
        }
    }

    /// <summary>
    /// Counts every hit. At checkIndex it hides the parent's hint and starts the next step, without
    /// resetting the count.
    /// </summary>
    void Rac()
    {
        statusDrap = false;
        checkHelp = false;
        indexCheck++;
        if (indexCheck == checkIndex)
        {
            transform.parent.gameObject.GetComponent<SubGameObjectController>().HiddenHelp();
            NextHelp();
        }
    }

    void DeactiveObAction()
    {
        for (int i = 0; i < obAction.Length; i++)
        {
            obAction[i].SetActive(false);
        }
    }

    void SavePosition()
    {
        savePos = transform.position;
    }
#endregion
    /// <summary>
    /// Snaps to actionPos, stops dragging, disables the colliders and sets animator state 2.
    /// RunAnimation does the same with state 1.
    /// </summary>
    void RunAnimation2()
    {
        DeactiveBox();
        transform.position = actionPos;
        statusDrap = false;
        checkHelp = false;
        ani.SetInteger("state", 2);
    }
    void Deactive()
    {
        gameObject.SetActive(false);
    }
    void RunAnimation()
    {
        DeactiveBox();
        transform.position = actionPos;
        statusDrap = false;
        checkHelp = false;
        ani.SetInteger("state",1);
    }
    void EndDrap()
    {
        // Tweens the tool back to savePos over 1.5 s instead of snapping.
        TweenParms paras = new TweenParms().Prop("position", savePos).Ease(EaseType.EaseOutSine);
        HOTween.To(transform, 1.5f, paras);
    }
}
