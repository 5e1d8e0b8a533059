/*
 * Show puts the given sprite into duplicate's SpriteRenderer and activates shadow. The screenshot
 * from ButtonController's Capture is passed in this way.
 */
using UnityEngine;

public class ImageControl : MonoBehaviour
{
    public GameObject duplicate;
    public GameObject shadow;
	void Start () {
	
	}
	
	void Update () {
	
	}

    public void Show(Sprite sprite)
    {
        duplicate.GetComponent<SpriteRenderer>().sprite = sprite;
        shadow.SetActive(true);
        
    }
}
