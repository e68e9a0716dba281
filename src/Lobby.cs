/*
 * Runs a login screen: an IMGUI form collects an id and password, a coroutine sends them with a
 * persisted device key to the server, and on acceptance saves the returned settings to PlayerPrefs
 * and loads the game scene. Update and OnGUI share quit state, so a first Escape shows a prompt
 * for up to three seconds and a second Escape quits. Rejected logins and network errors set flags
 * that OnGUI turns into dismissable popups.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[ExecuteInEditMode]
[System.Serializable]
public class Lobby : MonoBehaviour
{

	public Texture2D backImage;
	public Texture2D loginbackImage;
	
	public Texture2D loginImage;
	public Texture2D okImage;
	public GUIStyle popStyle;
	
	public AudioSource bgAudio;
	
	public AudioClip buttonAudio;
	
	private string version_code = "1.0";
	public string server_url = "http://game-server.example";
	
	private bool quit_visual;
	private float quit_leftTime;
	
	private int quit_diffTime;
	
	private string device_id = String.Empty;
	private string device_pwd = String.Empty;
	private string device_name = String.Empty;
	
	private bool alertPop = false;
	private bool alertError = false;
	
	public void Awake()
	{

		// Fixed 1024×600 full-screen resolution is set before anything else runs.
		Screen.SetResolution(1024, 600,true);
		
	}
	
	public void Start() 
	{
		// A value of -1 equals SleepTimeout.NeverSleep, which keeps the screen awake.
		Screen.sleepTimeout = -1;
		bgAudio.Stop();
	}
	
	public void Update () 
	{
		// The first Escape press only counts when no countdown is running; the second branch quits
		// while the prompt is still up.
		if (Input.GetKeyDown(KeyCode.Escape) && quit_visual ==false && quit_diffTime==0 ) { 
		
			quit_visual = true;
			quit_leftTime = Time.time;
		}else if (Input.GetKeyDown(KeyCode.Escape) && quit_visual ==true && (Time.time-quit_diffTime >0)) { 
		
			quit_visual = false;
			quit_leftTime = 0;
			quit_diffTime = 0;
			Application.Quit();
			
		}
		
		if(quit_visual){
		
			// Whole seconds since the first press; with the first press at 10.0, this reaches 3 at
			// 13.0 and the prompt closes.
			quit_diffTime = (int)(Time.time-quit_leftTime);
		
			if(quit_diffTime >= 3){
		
				quit_visual = false;
				quit_leftTime = 0;
				quit_diffTime = 0;
			}
			
		}
	}

	public void OnGUI()
	{
			// The fields are reloaded from PlayerPrefs on every OnGUI call, so each edit below is
			// saved straight back; otherwise the next call would overwrite it.
			if(PlayerPrefs.HasKey("login_id")){
			
				device_id = PlayerPrefs.GetString("login_id");	
			}
			if(PlayerPrefs.HasKey("login_pwd")){
				device_pwd = PlayerPrefs.GetString("login_pwd");	
			}
			

			GUI.BeginGroup(new Rect( Screen.width /2-400, Screen.height /2 - 200, 800 , 400));
				
				GUI.DrawTexture(new Rect(0,0,800,400), loginbackImage,ScaleMode.ScaleToFit);
				
				Rect idRect = new Rect(270,135,300,30);
				
				device_id = GUI.TextField(idRect, device_id, 25, popStyle);
				PlayerPrefs.SetString("login_id",device_id);
				
				
				Rect pwdRect = new Rect(270,185,300,30);
				
				// Uses '*' as the mask character and allows at most 25 characters, like the id
				// field.
				device_pwd = GUI.PasswordField(pwdRect, device_pwd, "*"[0], 25, popStyle);
				PlayerPrefs.SetString("login_pwd",device_pwd);
			
			
				if (GUI.Button (new Rect(270,250,240,120), loginImage , popStyle))
				{
					
					GetComponent<AudioSource>().PlayOneShot(buttonAudio);
					
					if(device_id != String.Empty && device_pwd != String.Empty){
					
						StartCoroutine(DoLogin());
					
					}

				}
				
			GUI.EndGroup();
			
			if(quit_visual)
			{
				
				GUI.BeginGroup(new Rect( 0, 0, Screen.width , Screen.height),"Clear_window","Box");
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), backImage,ScaleMode.ScaleToFit);
				GUI.Box(new Rect (0, 0, Screen.width , Screen.height),"\r\n\r\n! '뒤로' 버튼을 한번더 누르면 종료 됩니다.",popStyle);
				GUI.EndGroup();
			}
			
			if(alertPop){
				GUI.BeginGroup(new Rect( Screen.width /2-400, Screen.height /2 - 250, 800 , 500));
				
					GUI.DrawTexture(new Rect(0,0,800,500), backImage,ScaleMode.ScaleToFit);
					
					
					GUI.Box(new Rect (60, 60, 700, 100),"\r\n로그인 정보가 일치 하지 않습니다.",popStyle);
					
				
					if (GUI.Button (new Rect(280,130,250,110), okImage , popStyle))
					{
						
						alertPop = false;
	
					}
				
					
				GUI.EndGroup();
				
			}
			
			if(alertError){
				GUI.BeginGroup(new Rect( Screen.width /2-400, Screen.height /2 - 250, 800 , 500));
				
					GUI.DrawTexture(new Rect(0,0,800,500), backImage,ScaleMode.ScaleToFit);
						
					GUI.Box(new Rect (60, 60, 700, 100),"\r\n네트워크가 원할 하지 않습니다.",popStyle);
					
				
					if (GUI.Button (new Rect(280,225,250,110), okImage , popStyle))
					{
						
						alertError = false;
	
					}
				
					
				GUI.EndGroup();
				
			}
			
	}
	
	
	public IEnumerator DoLogin() {
		
		string device_key = getDeviceKey();
	
		string login_url = server_url+"/ajax/login.php?device_id="+WWW.EscapeURL(device_id)+"&device_pwd="+WWW.EscapeURL(device_pwd)+"&device_key="+WWW.EscapeURL(device_key)+"&version_code="+WWW.EscapeURL(version_code);
	
		WWW www = new WWW (login_url);
		
		yield return www;
		
		// The logged copy masks the password.
		Debug.Log("login_url="+server_url+"/ajax/login.php?device_id="+device_id+"&device_pwd=***&device_key="+device_key+"&version_code="+version_code);
		
		if (String.IsNullOrEmpty(www.error))  {
			
			
			string rVal = www.text;
			
			// The response must hold at least four comma-separated fields, with integers in the
			// second and fourth; otherwise indexing or parsing throws.
			string[] rValarr = rVal.Split(","[0]);
			
			
			string allper = rValarr[0];
			int section = int.Parse(rValarr[1]);
			
			device_name = rValarr[2];
			
			int slot_speed = int.Parse(rValarr[3]);
			
			// A first field of "0" means the login was rejected and shows the mismatch popup.
			if(allper != "0"){
				
				// Switching to a different account wipes all saved prefs but restores the device
				// key, so the same identity is reused.
				if(PlayerPrefs.GetString("device_id",String.Empty) != String.Empty && PlayerPrefs.GetString("device_id",String.Empty) != device_id ){
					
					PlayerPrefs.DeleteAll();
					PlayerPrefs.SetString("identify",device_key);
				
				}
				
				
				PlayerPrefs.SetString("allper",allper);
				PlayerPrefs.SetFloat("section",section);
				
				
				PlayerPrefs.SetFloat("Slot_speed",slot_speed);
				
				PlayerPrefs.SetString("device_id",device_id);
				PlayerPrefs.SetString("device_name",device_name);
				PlayerPrefs.SetString("login_id",device_id);
				PlayerPrefs.SetString("login_pwd",device_pwd);
				PlayerPrefs.Save(); // 필요할때 호출
				
				bgAudio.Stop();
				
				Application.LoadLevel ("CherryPop");
				
			}else{
				
				alertPop = true;
			}
			
		} else {
			
			// Any request error shows the network popup instead.
			alertError = true;
			
			
		}
	}
	
	
	public string getDeviceKey() {
		
		string devicekey = null;
		
		if(PlayerPrefs.GetString("identify") == String.Empty){
			
			// Created only once: 14 digits of 12-hour time and date, then a random number from
			// 100000 to 999998 (the upper bound is exclusive), giving a 20-character key.
			devicekey = DateTime.Now.ToString("hhmmssMMddyyyy")+UnityEngine.Random.Range(100000, 999999);
			PlayerPrefs.SetString("identify",devicekey);
			PlayerPrefs.Save(); // 필요할때 호출
			
		}else{
			
			devicekey = PlayerPrefs.GetString("identify");
	
		}
		
		return devicekey; 
		
	}
	
}
