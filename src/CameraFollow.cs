/*
 * Forces the main camera's aspect, sets the dialog button labels and shows the banner when
 * showbanner is set. Escape toggles action on and off. showQuitDialog quits the application only
 * on a yes answer.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject action;
    private bool checkPlay;
    public bool showbanner;
    public float scalesize = 1.6666666f;


    void Start()
    {
        // The default of 1.6666666 fixes a 5:3 aspect whatever the screen shape.
        Camera.main.aspect = scalesize;        
        DialogManager.Instance.SetLabel("YES", "NO", "NO");
        if (showbanner)
        {
            MyAdsManager.ShowBanner();
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && action != null)
        {
            if (action.activeSelf)
            {
                action.SetActive(false);
            }
            else
            {
                action.SetActive(true);
            }
        }
    }

    public void showQuitDialog()
    {
        DialogManager.Instance.ShowSelectDialog("Exit", "Do you want to quit the game?", (result) =>
        {
            if (result == true)
            {
                Application.Quit();
            }
        });
    }
}
