using UnityEngine;

/// <summary>
/// The hit count is static, so every eraser shares it; the parent hides once coutCheck distinct
/// hits accumulate.
/// </summary>
public class EraseObject : MonoBehaviour {
    public static int check;
    public int coutCheck;
    public string checkTag;
    private GameObject obTrigger;
	void Start () {
        check = 0;
	}
	
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // A piece that is already hidden counts no more when the eraser enters it again.
        if (other.gameObject.tag == checkTag && renderer.enabled)
        {
            obTrigger = other.gameObject;
            renderer.enabled = false;
            check++;
            if(check == coutCheck)
            {
                check = 0;
                transform.parent.gameObject.SetActive(false);
            }
        }
    }
}
