/*
 * Picks coutHelp distinct random item numbers at start and then walks through them. Each Show
 * waits two seconds, shows that item's image, scales this object up, holds two seconds, scales it
 * down and tells the matching listItem to help. Once every pick has been shown, Show sends IsHelp
 * to endGame instead.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

public class Thinkcontroller : MonoBehaviour
{
	public GameObject item;
	public GameObject[] listItem;
	public int coutHelp;
	int[] listHelp;
	public GameObject endGame;
	int dem = 0;
	bool check = false;

	void Start ()
	{
		listHelp = new int[coutHelp];
		// Picks are 1-based, so 0, the array default, marks an empty slot; coutHelp must not
		// exceed listItem.Length or no new distinct number can be found and the loop never ends.
		while (dem < coutHelp) {
			check = true;
			int rand = UnityEngine.Random.Range (1, listItem.Length + 1);
			for (int i = 0; i < coutHelp; i++) {
				if (rand == listHelp [i]) {
					check = false;
					break;
				}
			}
			if (check) {
				listHelp [dem] = rand;
				dem++;
				print (rand);
			}
		}
		dem = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void Show ()
	{
		Invoke ("ShowThink", 2f);
	}

	void ShowThink ()
	{
		if (dem == coutHelp) {
			EndGame ();
			return;
		}
		// Stored picks are 1-based, so a pick of 3 shows sprite index 2.
		item.GetComponent<UseImageControl> ().Show (listHelp [dem] - 1);
		TweenParms parms = new TweenParms ().Prop ("localScale", Vector3.one);
		HOTween.To (transform, 1f, parms).ApplyCallback (CallbackType.OnComplete, Waiting);
	}

	void Waiting ()
	{
		Invoke ("Close", 2f);
	}

	void Close ()
	{
		TweenParms parms = new TweenParms ().Prop ("localScale", Vector3.zero);
		HOTween.To (transform, 1f, parms).ApplyCallback (CallbackType.OnComplete, End);
	}

	void End ()
	{
		listItem [listHelp [dem] - 1].GetComponent<ItemController> ().IsHelp ();
		// dem moves on only after the closing tween ends, so the next Show should come after that.
		dem++;
	}

	void EndGame ()
	{
		endGame.SendMessage ("IsHelp", SendMessageOptions.DontRequireReceiver);
	}
}
