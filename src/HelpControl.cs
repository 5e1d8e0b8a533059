/*
 * Draws attention to a hint in one of two ways. Without drap it pulses its scale between 1 and
 * 1.15. With drap it moves back and forth by x, along y when hoz is set and along x otherwise, and
 * repeats forever.
 */
using UnityEngine;
using Holoville.HOTween;
public class HelpControl : MonoBehaviour
{

    int direction;
    public bool drap;
    public bool hoz;
    public float x;
    Vector3 save;
    Vector3 end;
    void Start()
    {

        direction = 1;
        save = transform.position;
        end = save;
        if (hoz)
        {
            end.y += x;
        }
        else
        {
            end.x += x;
        }

        if (drap)
            HelpDrap();
    }

    void Update()
    {

        if (!drap)
        {
            Vector3 r = this.transform.localScale;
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

    void HelpDrap()
    {

        // Two yoyo loops go out and back in 1.5 s. OnComplete starts the next round, so the motion
        // never stops.
        TweenParms paras = new TweenParms().Prop("position", end).Ease(EaseType.Linear).Loops(2, LoopType.Yoyo).OnComplete(HelpDrap);
        HOTween.To(transform, .75f, paras);
    }

}
