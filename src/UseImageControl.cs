/*
 * Drives a sprite renderer: it picks a random sprite at start when random is set, swaps sprites by
 * index at once through Show or on the next frame through SetIndex, and fades out after Hidden. It
 * remembers a same-tag object entering its trigger so EndMove can take that object's place and
 * parent, destroy it, spawn an effect and play a random sound. EndMove then toggles the ao, quan
 * and vay renderers, so vay hides the other two and ao or quan hide vay.
 */
using System;
using UnityEngine;

public class UseImageControl : MonoBehaviour
{
	public Sprite[] sprite;
	SpriteRenderer render;
	public bool random;
	public bool check = false;
	public int id;
    private bool visiable = false;
    public bool isBox;
    public AudioSource source;
    public bool checkZ = false;
    private GameObject obTrigger;
    public GameObject effect;

	// Use this for initialization
	void Start ()
	{
		render = GetComponent<SpriteRenderer> ();
		if (random) {
			render.sprite = sprite [UnityEngine.Random.Range (0, sprite.Length)];
		}
        if (isBox)
            this.collider2D.enabled = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (check) {
			render.sprite = sprite [id];
			check = false;
		}
        if (visiable)
        {
            Color color = gameObject.GetComponent<SpriteRenderer>().color;
            // Alpha drops by 0.005 each frame, so a fade from 1 takes 200 frames whatever the
            // frame time.
            color.a = color.a - 0.005f;
            if (color.a <= 0) color.a = 0;
            gameObject.GetComponent<SpriteRenderer>().color = color;
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == gameObject.tag)
        {
            obTrigger = other.gameObject;
        }
    }

    void EndMove()
    {
        if (obTrigger != null)
        {
            transform.position = obTrigger.transform.position;
            // Taking over the other object's parent before destroying it keeps this object where
            // that one sat in the hierarchy.
            transform.parent = obTrigger.transform.parent;
            Destroy(obTrigger);
        }
        // Needs at least one child; the first child is removed.
        Destroy(transform.GetChild(0).gameObject);
        Instantiate(effect,transform.position,Quaternion.identity);
        GameObject.FindGameObjectWithTag("RandomSound").GetComponent<SoundList>().PlayRandom();
        if (gameObject.tag == "vay")
        {
			GameObject.FindGameObjectWithTag ("ao").renderer.enabled = false;
			GameObject.FindGameObjectWithTag ("quan").renderer.enabled = false;
        }
        if (gameObject.tag == "ao" || gameObject.tag == "quan")
        {
            GameObject.FindGameObjectWithTag("ao").renderer.enabled=true;
            GameObject.FindGameObjectWithTag("quan").renderer.enabled=true;
            GameObject.FindGameObjectWithTag("vay").renderer.enabled = false;
        }
    }

	public void Show (int index)
	{
		if (render == null) {
			render = GetComponent<SpriteRenderer> ();
		}
        if (checkZ)
        {
            Vector3 v = transform.localPosition;
            // With checkZ, index 4 is drawn at z -3, in front of every other index at z -1.
            if (index == 4)
            {
                v.z = -3;
            }
            else
            {
				v.z=-1;
            }
            transform.localPosition = v;
        }
		// -1 clears the sprite; any other index must lie within the sprite array.
		if (index == -1) {
			render.sprite = null;
		} else {
			render.sprite = sprite [index];
		}
		id = index;
	    if (PlayerPrefs.GetInt("Sound") == 0 && source != null)
	    {
	        // Range(0, 3) returns 0 to 2, so the sound plays on about one call in three.
	        int random = UnityEngine.Random.Range(0, 3);
	        if (random == 1)
	        {
	            source.Play();
	        }

	    }
	}

	public void SetIndex (int index)
	{
		id = index;
		check = true;
	}

    void Hidden()
    {
        visiable = true;
    }

	void SetStateDefault ()
	{
		print ("acx");
		Animator ani = GetComponent<Animator> ();
		ani.SetInteger ("state", 0);
	}

	public void Show1 ()
	{ 
		Show (1);
	}

	public void Show2 ()
	{
		Show (2);
	}

	public void Show3 ()
	{
		// Show3 turns off the collider and clears the sprite but leaves id unchanged.
		this.collider2D.enabled = false;
		GetComponent<SpriteRenderer> ().sprite = null;
	}
}
