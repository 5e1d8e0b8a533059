/*
 * Each accepted press spawns preItem at this button and shows the next image index on it. A 0.75 s
 * cooldown drops any presses in between. When isEnd is set, the first press also asks the
 * TestConnect on "LoadAdsApp" whether it is connected, and only then hides the banner and shows
 * both menus. This happens once per instance.
 */
using UnityEngine;
public class ButtonDressup : MonoBehaviour {

	public GameObject preItem;
	private bool check;
	private int dem;
	public int level;

	public bool isEnd;
    public GameObject menu1;
    public GameObject menu2;
    private bool showEndOnce = true;
    TestConnect Connect;
	
	void Start () {
	
	}
	void Update () {
	
	}

	void OnMouseDown(){
        if (isEnd)
        {
            Debug.Log("aaa");
            if (showEndOnce)
            {
                showEndOnce = false;
                Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
                if(Connect.Connected){
                    MyAdsManager.HideBanner();
                    GameObject.Find("Main Camera").GetComponent<FullScreen>().EnableBanner = false;
                    menu1.SetActive(true);
                    menu2.SetActive(true);
                }
            }
        }
		if (check) 
			return;
		
		GameObject go = Instantiate (preItem, transform.position, Quaternion.identity) as GameObject;
		// dem is raised before Show, so with level 3 the indexes run 1, 2, 3, 1 and so on.
		dem++;
        go.GetComponent<UseImageControl>().Show(dem);
        if (dem >= level)
        {
            dem = 0;
        }
        check = true;
		// Invoked by name, so it depends on the exact spelling of Colldown.
		Invoke ("Colldown", .75f);

	}

	void Colldown(){
		check = false;
	}
}
