/*
 * An item that follows the pointer from Start until Kep stops it. Touching an object with the same
 * tag spawns effect at the first child, plays source and hides the hint. Touching an object tagged
 * checkTag stores it and sends messTrigger to this object's components, which can select Kep. Kep
 * acts only when runAnim is set: it stops following, sets animator state 1 and hides the hint.
 * SetDefault returns to state 0 and resumes following. EndAnim spawns effect and passes the hint
 * to nexthelp.
 */
using UnityEngine;

public class CreateItem : MonoBehaviour
{
    private bool checkDrap;
    public GameObject obHelp;
    public GameObject effect;
    public AudioSource source;
    public GameObject nexthelp;
    public bool runAnim;
    Animator ani;

    public string checkTag;
    private bool checkTrigger;
    private GameObject obTrigger;
    public string messTrigger;
    void Start()
    {
        checkDrap = true;
        obHelp.SetActive(true);
        if (runAnim)
        {
            ani = GetComponent<Animator>();
        }
    }
    void Update()
    {
        if (checkDrap)
        {
            // While time is paused, the item stays where it is.
            if (Time.timeScale == 0)
            {
                return;

            }
            Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Keeps the item's own depth instead of the converted point's z.
            v.z = transform.position.z;
            transform.position = v;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == gameObject.tag)
        {
            if (effect != null)
            {
                // Needs at least one child, whose position is the spawn point.
                Instantiate(effect, transform.GetChild(0).position, Quaternion.identity);
            }
            if (PlayerPrefs.GetInt("Sound") == 0 && source != null)
            {
                source.Play();
            }
            obHelp.SetActive(false);
        }
        if (other.gameObject.tag == checkTag)
        {
            obTrigger = other.gameObject;
            // messTrigger names a method. With DontRequireReceiver, a name with no matching method
            // does nothing.
            SendMessage(messTrigger, SendMessageOptions.DontRequireReceiver);
        }
    }


    void NextHelp()
    {
        // Activated first so that the IsHelp message reaches it.
        if (!nexthelp.activeSelf)
        {
            nexthelp.SetActive(true);
        }
        nexthelp.SendMessage("IsHelp", SendMessageOptions.DontRequireReceiver);
    }

    void EndAnim()
    {
        Instantiate(effect, transform.position, Quaternion.identity);
        NextHelp();

    }

    void SetDefault()
    {
        ani.SetInteger("state",0);
        checkDrap = true;

    }
    void Kep()
    {
        if (runAnim)
        {
            checkDrap = false;

            ani.SetInteger("state", 1);
            obHelp.SetActive(false);
        }
    }
}
