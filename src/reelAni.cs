/*
 * Spins one reel icon about the Y axis, one step per frame from Update, according to flags that
 * the command methods set. rotateCommand stores the icon index, sound data and style and starts
 * the reel from 0 degrees. rotateSpriteSimple then turns it in 10-degree steps, while rotateSprite
 * runs as a coroutine with short waits; both swap in iconInfo[reelIndex].sprite once and may play
 * clip 6 on finishing. longRotateCommand spins the reel 5 degrees per frame until rotateCommand or
 * OnDisable clears the flag.
 */
using UnityEngine;
using System.Collections;

public class reelAni : MonoBehaviour {

	public bool isrotating;
	public bool islongrotating;
	
	//A vector that keeps angle value of the cube
	private Vector3 v3Current;
	
	//Final value that we want to set the angle to
	private Vector3 v3To;
	
	private bool ischange;
	
	private int reelIndex;

	private IconInfo[] iconInfo;

	private bool isSound;

	private AudioInfo[] audioInfo;

	private bool isaction;
	
	private bool isSimple;
	

	/*
	 * brief start
	 */
	void Start () 
	{
		isrotating 		= false;
		islongrotating  = false;
	}
	/*
	 * brief update()
	 * scroll work
	 */
	void Update () 
	{

		// isSimple picks the short-spin style. rotateSprite is launched only while isaction is
		// true, and the coroutine keeps isaction cleared through its waits.
		if( (isrotating && isaction) && isSimple  ) 
			rotateSpriteSimple();		// brief rotate Sprite ordinary 
		else if( (isrotating && isaction)    )
			StartCoroutine( rotateSprite() );	// brief rotate Sprite question
		else if( islongrotating && isaction )
			longRotateSprite();
	}
	/*
	 * brief Disable()
	 * when circle deactive ...
	 */
	void OnDisable()
	{
		isrotating 		= false;
		islongrotating	= false;
	}
	/*
	 * brief once rotate event command
	 */
	public void longRotateCommand(string name)
	{
		// Cancels a short spin and faces the reel at 0 degrees.
		islongrotating  = true;
		isrotating 		= false; 
		
		if( UnityEngine.Random.Range( 0, 2) == 1) { 
			v3Current 				= new Vector3(0, 0, 0);
			v3To 					= new Vector3(0, 3600, 0);
		} else {
			v3Current 				= new Vector3(0, 0, 0);
			v3To 					= new Vector3(0, 3600, 0);
		}
		gameObject.transform.eulerAngles 	= v3Current;
		isaction						    = true;
	}
	/*
	 * brief icon image rotate setting
	 */
	public void rotateCommand(int index, IconInfo[] info, bool sou, AudioInfo[] aInfo, bool isSim)
	{

		// ischange is reset so that each spin swaps the icon only once.
		islongrotating  = false;

		reelIndex		= index;
		
		ischange		= false;
		
		iconInfo		= info;

		audioInfo 		= aInfo;

		isSimple   		= isSim;

		v3Current 		= new Vector3(0, 0, 0);

		v3To 			= new Vector3(0, 360, 0);

		isSound			= sou;

		gameObject.transform.eulerAngles 	= v3Current;
		
		isrotating      = true;
		isaction		= true;
	}
	/*
	 * brief Long Sprite set
	 */
	public void longRotateSprite()
	{
		isaction				=	false;
		
		v3Current.y				=	v3Current.y + 5;
		
		gameObject.transform.eulerAngles 	= v3Current;
		
		
		isaction				=   true;
	}
	/*
	 * brief rotateSprite
	 */
	public void rotateSpriteSimple()
	{
		isaction				=	false;
		
		v3Current.y				=	v3Current.y + 10;

		// The angle rises 10 per call from 0. The call that reaches 350 also swaps the sprite
		// below, and the next call, reading 350, plays clip 6 and stops.
		if( gameObject.transform.eulerAngles.y >= 345 ) {
			// Clip 6 is read only when the array has at least seven entries.
			if( isSound == true && audioInfo.Length > 6 )
				if( audioInfo[6].audioClip )
			{
					gameObject.audio.volume 	= audioInfo[6].audioVolume;
					gameObject.audio.PlayOneShot( audioInfo[6].audioClip );
			}
			isrotating			= false;
		} else
			gameObject.transform.eulerAngles 	= v3Current;
		
		if( gameObject.transform.eulerAngles.y > 345 && !ischange ){
			gameObject.GetComponent<SpriteRenderer>().sprite = iconInfo[reelIndex].sprite;
			ischange = true;
		}
		isaction					=   true;
	}
	/*
	 * brief 
	 */
	public IEnumerator rotateSprite()
	{
		isaction				=	false;
		
		if( gameObject.transform.eulerAngles.y <= 30 ) 	v3Current.y 				= 5;
		else if( gameObject.transform.eulerAngles.y <= 70 ) v3Current.y 			= v3Current.y - 25;
		else if( gameObject.transform.eulerAngles.y <= 130 ) {
			v3Current.y 			 			= v3Current.y - 3;
			yield return new WaitForSeconds(0.1f);
		}
		else v3Current.y 						= v3Current.y - 15;
		
		// From a start of 0 this fires on the first call: the icon is swapped and the reel is
		// shown at 75, 45 and 5 degrees, 0.04 s apart. The check below then snaps it to 180 and
		// ends the spin.
		if( gameObject.transform.eulerAngles.y < 95 && !ischange ){
			gameObject.GetComponent<SpriteRenderer>().sprite = iconInfo[reelIndex].sprite;
			
			ischange = true;
			v3Current.y				= 75;
			gameObject.transform.eulerAngles 	= v3Current;
			yield return new WaitForSeconds(0.04f);
			
			v3Current.y				= 45;
			gameObject.transform.eulerAngles 	= v3Current;
			yield return new WaitForSeconds(0.04f);
			
			v3Current.y				= 5;
			gameObject.transform.eulerAngles 	= v3Current;
			yield return new WaitForSeconds(0.04f);
		}
		
		if( gameObject.transform.eulerAngles.y <= 10 ) {
			Vector3 angle 			= gameObject.transform.eulerAngles;
			angle.y 				= 180;
			gameObject.transform.eulerAngles = angle;
			
			
			if( isSound == true && audioInfo.Length > 6 )
				if( audioInfo[6].audioClip )
			{
				gameObject.audio.volume 	= audioInfo[6].audioVolume;
				gameObject.audio.PlayOneShot( audioInfo[6].audioClip );
			}
			
			isrotating			= false;
		} else
			gameObject.transform.eulerAngles 	= v3Current;
		
		isaction				=   true;
	}
}
