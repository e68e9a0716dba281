/*
 * Tints this sprite, fading it toward a color chosen by setNoeul. Start paints it white and seeds
 * currentColor from startColor. setNoeul takes the current color as startColor, resets progress
 * and picks endColor for codes 1, 2, 3, 5 or 10; other codes keep the previous endColor. Update
 * lerps between the two colors while isChangecolor is true.
 */
using UnityEngine;

public class scroll : MonoBehaviour 
{
	private int bkindex = -1;

	private Sprite bkimage;

	public Color32 startColor 	= new Color32(255,255,255,255);
	public Color32 endColor 	= new Color32(0,0,0,0);
	public Color32 currentColor;

	public bool isChangecolor;
	public  float  duration 	= 5;
	public  float  smoothness 	= 0.01f;
	public  float  progress;

	/*
	 * brief BK image
	 */
	public void setBkImage()
	{
	}

	public void setNoeul( int gubun )
	{
		startColor = gameObject.GetComponent<SpriteRenderer>().color;

		progress 	= 0;

		if( gubun == 1 ) 
			endColor 	= Color.white;
		else if( gubun == 2 )
			endColor 	= Color.green;
		else if( gubun == 3 )
			endColor 	= new Color32( 42, 42, 235, 255 );
		else if( gubun == 5 )
			endColor 	= new Color32( 255, 79, 79, 255 );
		else if( gubun == 10 )
			endColor 	= new Color32( 255, 0, 255, 255 );

		// The sprite shows endColor at once. A later fade, once isChangecolor is set, starts back
		// from the old color.
		gameObject.GetComponent<SpriteRenderer>().color = endColor;
	}
	// brief Start Method
	void Start()
	{
		gameObject.GetComponent<SpriteRenderer>().color = new Color32( 255, 255, 255, 255 );
		currentColor = startColor;
	}
	
	/* 
	 * brief main scroll process
	 */
	void Update () 
	{
		if( isChangecolor ) {
			// With steps of 0.2 the fade takes five frames: 0.2, 0.4, 0.6, 0.8, 1, then stops on
			// endColor; duration and smoothness are not used.
			float add = 0.2f;

			progress += add;

			currentColor = Color.Lerp (startColor, endColor,  progress);

			gameObject.GetComponent<SpriteRenderer>().color = currentColor;
			if( progress >= 1 )
				isChangecolor = false;
		}
	}
}
