/*
 * Flickers this sprite between red and green. setFlick resets it to red and sets both flags.
 * Update then starts setChange only when isChanging is true, clearing the flag first, so only one
 * toggle runs at a time: flip the color, wait 0.5 s, then set isChanging again. setStop clears
 * both flags and restores red.
 */
using UnityEngine;
using System.Collections;

public class barLine : MonoBehaviour 
{
	public bool isChangecolor;
	public bool isChanging;


	/*
	 * brief circle start
	 */
	void Start () 
	{
		gameObject.GetComponent<SpriteRenderer>().color  = Color.red;
	}
	// brief changeColor
	/// set Color ...
	public IEnumerator setChange()
	{
		if (gameObject.GetComponent<SpriteRenderer>().color == Color.red)
			gameObject.GetComponent<SpriteRenderer>().color = Color.green;
		else
			gameObject.GetComponent<SpriteRenderer>().color = Color.red;
		yield return new WaitForSeconds(0.5f);

		isChanging = true;
	}
	/** 
	 * brief setflick() start flicking
	 */
	public void setFlick()
	{
		// Ends a waiting setChange before the flags are set again.
		StopAllCoroutines();
		gameObject.GetComponent<SpriteRenderer>().color = Color.red;
		isChangecolor = true;
		isChanging    = true;
	}

	/*
	 * setStop() stops flicking and resets the color
	 */
	public void setStop()
	{
		isChangecolor 		 = false;
		isChanging    		 = false;
		gameObject.GetComponent<SpriteRenderer>().color = Color.red;
	}

	/*
	 * circle update
	 */
	void Update () 
	{
		if( isChangecolor && isChanging )
		{
			isChanging = false;
			StartCoroutine(setChange ());
		}
	}
}
