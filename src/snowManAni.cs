using UnityEngine;
using System.Collections;

public class snowManAni : MonoBehaviour {
	

	private Sprite redSprite;
	private Sprite whiteSprite;

	/// <summary>
	/// canReflash being true lets Update start one Reflash; Reflash clears it so later frames do not
	/// start more.
	/// </summary>
	private bool canReflash = true;
	
	private int blinkCount;
	
	private bool isinc;

	//start
	void Start () {	
		redSprite = gameObject.GetComponent<SpriteRenderer>().sprite;
		whiteSprite      = Resources.Load<Sprite>( "snowman_white" );
	}
	
	// Update is called once per frame
	void Update () {		
		if( canReflash )
			StartCoroutine( Reflash() );	

	}
	/*
	 * brief when circle deactive ...
	 */
	void OnDisable()
	{
		canReflash	= true;
		blinkCount	= 100;
		isinc		= true;
	}
	/*
	 * brief reflash snowman
	 */
	public IEnumerator Reflash()
	{
		canReflash = false;
		
		blinkCount = 0;
		// Runs 100 cycles of 0.6 s each, about 60 s of blinking, and then stops for good until the
		// object is disabled.
		while( blinkCount < 100 )
		{
			yield return new WaitForSeconds(0.3f);
			gameObject.GetComponent<SpriteRenderer>().sprite = whiteSprite;
			yield return new WaitForSeconds(0.3f);
			gameObject.GetComponent<SpriteRenderer>().sprite = redSprite;
			blinkCount++;
		}
	}
}
