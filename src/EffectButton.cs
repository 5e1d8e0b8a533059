/*
 * Makes img bob when the pointer enters. It tweens img 0.3 up and back in four 0.15 s yoyo legs,
 * two bounces in 0.6 s, then snaps it to its start. Leaving tweens img back in 0.1 s and allows
 * the next bob. While the button is held, enter and exit are both ignored, and check stops a bob
 * from restarting during hover.
 */
using UnityEngine;
using Holoville.HOTween;
public class EffectButton : MonoBehaviour {
    Vector3 pos;
    Vector3 savepos;
    bool check;
    public Transform img;
    bool checkDown;
	void Start () {
        pos = img.localPosition;
        savepos = img.localPosition;
        pos.y += .3f;
	}
	
	void Update () {
	}

    void OnMouseEnter()
    {
        if (checkDown)
        {
            return;
        }
        if (check)
        {
            return;
        }
        Begin();
    }

    void Begin()
    {
        check = true;
        // Four yoyo loops run up, down, up, down, so img ends where it started before End resets
        // it exactly.
        TweenParms paras = new TweenParms().Prop("localPosition", pos).Ease(EaseType.EaseOutSine).Loops(4, LoopType.Yoyo).OnComplete(End);
        HOTween.To(img, .15f, paras);
    }

    void OnMouseDown()
    {
        checkDown = true;
    }
    void OnMouseUp()
    {
        checkDown = false;
    }
    void OnMouseExit()
    {
        if (checkDown)
        {
            return;
        }
        check = false;
        End2();
    }

    void End()
    {
        img.localPosition = savepos;
    }
    void End2()
    {
        TweenParms paras = new TweenParms().Prop("localPosition", savepos).Ease(EaseType.EaseOutSine);
        HOTween.To(img, .1f, paras);
    }
}
