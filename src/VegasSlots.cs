/*
 * Drives a four-reel slot machine scene. Awake sizes the reel strips from the stored speed setting
 * and builds them. Start loads the device's balances and event state from the server, and each
 * Spin charges the bet, advances the event mode, takes the outcome grid from UserData and rebuilds
 * the strips so they end on it. Update scrolls each spinning reel toward its target height and
 * starts StopReel when it arrives; the last reel's stop pays out, then either spins again or
 * restores the buttons. Any failed server step clears game_use, which blocks play and brings up a
 * wait popup; other state is shared through fields such as result, scattersLeft and PlayerPrefs
 * keys.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class VegasSlots : MonoBehaviour
{
    /// <summary>
    /// Unity applies serialized inspector values after this constructor runs, so public fields such
    /// as spinSpeed, server_url and updateInterval can be replaced, while the private defaults
    /// stand. reelCt of 4 sizes linePositions (4 × 3 = 12 cells) and curSpinSpeed (one entry per
    /// reel), so both follow any change to it.
    /// </summary>
    public VegasSlots()
    {
        spinSpeed = 150;
        reelCt = 4;
        linePositions = new Vector3[reelCt * 3];
        currentBet = 3f;
        fadeValue = 1f;
        allper = string.Empty;
        slot_speed = 3;
        slot_end_delay = 1f;
        spinning = false;
        curSpinSpeed = new float[reelCt];
        server_url = "http://game-server.example";
        updateInterval = 0.5f;
        accum = 0f;
        frames = 0;
        currentCode = string.Empty;
        timeDelay = 1f;
        coupon_number = string.Empty;
        no_count = 10;
    }

    private float updateInCount;

    public AudioSource specialAudio;

    public GameObject stopButton;

    public Texture2D backImage;

    public Texture2D couponbackImage;

    public Texture2D resetbackImage;

    public Texture2D okImage;

    public Texture2D cancelImage;

    public GameObject CardPref;

    public Texture2D InsertCoinImage;

    /// <summary>
    /// Base strip length per reel; Awake overwrites it from slot_speed, and reel i holds
    /// iconsPerReel + get_extraIcons(i) slots.
    /// </summary>
    [Range(3f, 100f)]
    public int iconsPerReel;

    /// <summary>
    /// Extra slots added to every reel on top of the per-reel growth; Awake sets it for speed
    /// settings 1 to 5 and for debug-quick mode, and otherwise the inspector value is kept.
    /// </summary>
    [Range(3f, 50f)]
    public int iconsPerReelDifference;

    /// <summary>
    /// Slot sprites are scaled to iconSize + 0.24 by iconSize, and flash overlays to iconSize +
    /// 0.33 by iconSize + 0.5.
    /// </summary>
    [Range(0f, 5f)]
    public float iconSize;

    [Range(0f, 5f)]
    public int reboundAmount;

    [Range(0f, 50f)]
    public int reboundSpeed;

    /// <summary>
    /// Top speed that get_reelSpeed eases toward while a reel is more than 40 units above its
    /// target.
    /// </summary>
    [Range(0f, 200f)]
    public float spinSpeed;

    /// <summary>
    /// Indexed by icon ID to pick each slot's sprite; entry 12's sprite is also used for every
    /// flash overlay, so the array needs at least 13 entries.
    /// </summary>
    public IconInfo[] iconInfo;

    /// <summary>
    /// Read at fixed positions: 0 when a spin pays nothing, 1 on button taps, 2 on coupon credit, 3
    /// on a win, 11 when the second-to-last reel stops, plus whatever index UserData.getWinnerSound
    /// returns.
    /// </summary>
    public AudioInfo[] audioInfo;

    public LinesInfo linesInfo;

    /// <summary>
    /// Entry 0 must be the spin button: its sprite is hidden while the stop button shows and
    /// swapped back by Click and LightenButtons.
    /// </summary>
    public ButtonInfo[] buttonInfo;

    public BonusInfo bonusInfo;

    public JackpotInfo[] jackpotInfo;

    public GUIStyle popStyle;

    /// <summary>
    /// Built in code by UpdateAmountOfReels, one entry per reel; each holds the reel's parent
    /// object, its slot strip, its spinning flag and the height it scrolls to.
    /// </summary>
    [HideInInspector]
    public ReelInfo[] reelInfo;

    [HideInInspector]
    public GameObject lines;

    [HideInInspector]
    public int tempScatter;

    /// <summary>
    /// True from the moment Spin launches the reels until the last reel's stop sequence ends; a new
    /// Spin is refused while it is set, and it hides the insert-coin image and the Clear window.
    /// </summary>
    [HideInInspector]
    public bool spinning;

    /// <summary>
    /// Found through the "Player" tag in Awake; holds balances, bet size, outcome generation and
    /// the event counters.
    /// </summary>
    private UserData userData;

    /// <summary>
    /// Reel count; StopReel zeroes curSpinSpeed[0] to [3] by hand, which matches the value 4.
    /// </summary>
    private int reelCt;

    private Vector3[] linePositions;

    private bool generatingLine;

    private bool showPayTable;

    private bool iconsSet;

    private int prevIconCount;

    /// <summary>
    /// Auto-spin flag: Spin sets it to 1, and when it is still positive at the last reel's stop,
    /// StopReel starts another Spin at the one-line bet. The stop button, the quit popup, the wait
    /// popup and low credit set it to 0.
    /// </summary>
    private int scattersLeft;

    private float bonusWinnings;

    private int lineCount;

    /// <summary>
    /// Icon IDs left showing by the previous spin, in reel × 3 + row order with row 0 at the top;
    /// the first three slots of each rebuilt strip reuse them so a new spin starts from the old
    /// picture.
    /// </summary>
    private int[] prevFaceIcons;

    /// <summary>
    /// Icon IDs visible after the reels stop, same order as prevFaceIcons, read from the last three
    /// slots of each strip.
    /// </summary>
    private int[] faceIcons;

    /// <summary>
    /// Strip indices of the slots recorded in faceIcons.
    /// </summary>
    private int[] faceSprites;

    private float scatterTimer;

    private float effectsTimer;

    private float targetPos;

    private int iceChoiceCount;

    private float currentBet;

    private float fadeValue;

    private int picks;

    private bool touching;

    /// <summary>
    /// Shows the back-button popup; set on the first Escape press and cleared by a second press or
    /// after three seconds.
    /// </summary>
    private bool quit_visual;

    private float quit_leftTime;

    /// <summary>
    /// Whole seconds since the first Escape press; the first-press branch in Update only fires
    /// while it is 0.
    /// </summary>
    private int quit_diffTime;

    /// <summary>
    /// Set through Invoke by the Coupon button; OnGUI draws the window while it is true.
    /// </summary>
    private bool CouponWindow;

    /// <summary>
    /// Set through Invoke by the Clear button; OnGUI draws the window only while the reels are
    /// idle.
    /// </summary>
    private bool ClearWindow;

    /// <summary>
    /// Holds the PlayerPrefs string loaded in Start and is concatenated into every server URL.
    /// </summary>
    private object device_id;

    private object device_name;

    /// <summary>
    /// Loaded from PlayerPrefs in Start and only logged here; LogOut clears the stored copy.
    /// </summary>
    private string allper;

    /// <summary>
    /// Speed setting read from the "Slot_speed" preference in Awake; values 1 to 5 choose strip
    /// lengths and the end delay.
    /// </summary>
    private int slot_speed;

    /// <summary>
    /// Seconds StopReel waits after the payout before a respin or the button restore.
    /// </summary>
    private float slot_end_delay;

    /// <summary>
    /// Master play switch: Spin does nothing while it is false, and OnGUI shows the network-wait
    /// popup until its OK button sets it true again. It is cleared by a failed network check, by a
    /// repeated-pattern streak, by failed server calls and at the end of a debug section.
    /// </summary>
    private bool game_use;

    /// <summary>
    /// Records which call cleared game_use: 1 lottery_spin, 2 PutLog, 3 SetCoupon.
    /// </summary>
    private int game_use_why;

    /// <summary>
    /// Outcome array from UserData with at least 15 entries. [0] picks the stats background tint.
    /// [1] chooses how the spin is logged. [2..13] hold the 4 × 3 grid row by row, top row first
    /// and reel 0 to 3 within a row. [14] is the amount credited as gifts.
    /// </summary>
    private int[] result;

    /// <summary>
    /// Current scroll speed per reel, eased each frame by get_reelSpeed and zeroed when the last
    /// reel stops, so the next spin accelerates from rest.
    /// </summary>
    private float[] curSpinSpeed;

    /// <summary>
    /// Recomputed on every OnGUI pass; while it is true, Click ignores taps so nothing behind a
    /// popup can be hit.
    /// </summary>
    private bool isPopupMode;

    public string server_url;

    /// <summary>
    /// Seconds between frame-rate readouts.
    /// </summary>
    public float updateInterval;

    private float accum;

    private int frames;

    private float timeleft;

    private string currentCode;

    private float lastReceivedInput;

    private float timeDelay;

    /// <summary>
    /// Result of networkCheck; Spin clears it first, so a request error or any reply other than "Y"
    /// leaves it false.
    /// </summary>
    private bool networkUse;

    /// <summary>
    /// Counts consecutive spins whose top row result[2..5] matches the fixed pattern tested in
    /// Lottery; Spin stops play once the count exceeds 3.
    /// </summary>
    private int card_count;

    /// <summary>
    /// Text typed into the coupon window, capped at 25 characters by the text field.
    /// </summary>
    private string coupon_number;

    /// <summary>
    /// True while a SetCoupon request is in flight.
    /// </summary>
    private bool iscoupon_Double;

    /// <summary>
    /// Set when the server rejects a coupon number; OnGUI shows an alert until OK is pressed.
    /// </summary>
    private bool alertPop;

    /// <summary>
    /// Quiet PutLog calls since the last log that was sent; networkCheck also compares it with
    /// no_count.
    /// </summary>
    private int logcount;

    /// <summary>
    /// With the default 10, quiet spins post a log only on every tenth PutLog call, and low-coin
    /// mode starts at 10 one-line bets.
    /// </summary>
    private int no_count;

    /// <summary>
    /// Runs after Awake, so the reels already exist. Without a stored device_id, or when the stats
    /// request fails, the application quits.
    /// </summary>
    public virtual IEnumerator Start()
    {
        timeleft = updateInterval;
        // -1 is SleepTimeout.NeverSleep, which keeps the screen on.
        Screen.sleepTimeout = -1;
        if (PlayerPrefs.HasKey("device_id") && PlayerPrefs.GetString("device_id") != string.Empty)
        {
            device_id = PlayerPrefs.GetString("device_id");
            allper = PlayerPrefs.GetString("allper");
            device_name = PlayerPrefs.GetString("device_name");
            Debug.Log("device_id=" + device_id + ", allper=" + allper + ", slot_speed=" + slot_speed + ", iconsPerReel=" + iconsPerReel);
            // The reply is comma separated: coins, gifts, spin count, event string, bet,
            // configuration; a reply with fewer than six fields throws here and ends the
            // coroutine.
            string stats_url = server_url + "/ajax/stats.php?device_id=" + device_id;
            WWW www = new WWW(stats_url);
            yield return www;

            // The mode defaults to general before the event string is parsed, so an unparsable
            // string leaves general mode.
            userData.gameMode = (int)GameMode.generalMode;
            if (string.IsNullOrEmpty(www.error))
            {
                if (!string.IsNullOrEmpty(www.text))
                {
                    string rVal = www.text;
                    string[] rValarr = rVal.Split(new string[] { "," }, StringSplitOptions.None);
                    // The counts arrive as integers but are stored as float preferences, the type
                    // they are read back as below.
                    PlayerPrefs.SetFloat("Coins", int.Parse(rValarr[0]));
                    PlayerPrefs.SetFloat("Gifts", int.Parse(rValarr[1]));
                    PlayerPrefs.SetFloat("Spin_Count", int.Parse(rValarr[2]));
                    PlayerPrefs.SetString("Event_Count", rValarr[3]);
                    userData.setBet(int.Parse(rValarr[4]));
                    userData.setConfigure(rValarr[5]);
                }
                else
                {
                    // An empty reply resets to zero balances and an all-zero seven-field event
                    // string.
                    PlayerPrefs.SetFloat("Coins", 0f);
                    PlayerPrefs.SetFloat("Gifts", 0f);
                    PlayerPrefs.SetFloat("Spin_Count", 0f);
                    PlayerPrefs.SetString("Event_Count", "0_0_0_0_0_0_0");
                }
                PlayerPrefs.Save();
                userData.coins = (int)PlayerPrefs.GetFloat("Coins");
                userData.gifts = (int)PlayerPrefs.GetFloat("Gifts");
                // pigMoney comes only from the local preference, not from the server.
                userData.pigMoney = (int)PlayerPrefs.GetFloat("pigMoney");
                if (PlayerPrefs.GetString("miniCode", string.Empty) != string.Empty)
                {
                    userData.miniCode = PlayerPrefs.GetString("miniCode", string.Empty);
                    // A saved mini code restarts its countdown at 25.
                    userData.miniCount = 25;
                    userData.miniShotCode = string.Empty;
                }
                userData.spin_count = PlayerPrefs.GetFloat("Spin_Count");
                string @event = PlayerPrefs.GetString("Event_Count", string.Empty);
                if (@event != string.Empty)
                {
                    // Event strings have 5 fields (mode plus four counters) or 7 (adding counters
                    // 8 and 9), the latter matching the strings Spin and PutLog write. A parse
                    // error is swallowed, which keeps every value set before the failing field.
                    string[] rValarr2 = @event.Split(new string[] { "_" }, StringSplitOptions.None);
                    if (rValarr2.Length == 5)
                    {
                        try
                        {
                            userData.gameMode = int.Parse(rValarr2[0]);
                            userData.eventSeqn[0] = userData.setNumber(rValarr2[1]);
                            userData.eventSeqn[2] = userData.setNumber(rValarr2[2]);
                            userData.eventSeqn[3] = userData.setNumber(rValarr2[3]);
                            userData.eventSeqn[5] = userData.setNumber(rValarr2[4]);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (rValarr2.Length == 7)
                    {
                        try
                        {
                            userData.gameMode = int.Parse(rValarr2[0]);
                            userData.eventSeqn[0] = userData.setNumber(rValarr2[1]);
                            userData.eventSeqn[2] = userData.setNumber(rValarr2[2]);
                            userData.eventSeqn[3] = userData.setNumber(rValarr2[3]);
                            userData.eventSeqn[5] = userData.setNumber(rValarr2[4]);
                            userData.eventSeqn[8] = userData.setNumber(rValarr2[5]);
                            userData.eventSeqn[9] = userData.setNumber(rValarr2[6]);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // General and seven modes pass 0 to setFev; bar mode passes fevMaxCt + 1 −
                // eventSeqn[0], e.g. 10 + 1 − 4 = 7.
                if (userData.gameMode == (int)GameMode.generalMode || userData.gameMode == (int)GameMode.sevenMode)
                    userData.setFev(0);
                else if (userData.gameMode == (int)GameMode.barMode)
                    userData.setFev(userData.fevMaxCt + 1 - userData.eventSeqn[0]);
                userData.AllUpdate();
                userData.Device_Value.text = (string)RuntimeServices.Coerce(device_name, typeof(string));
                game_use = true;
                // The saved lottery sequence is sent back if one exists, or an empty one
                // otherwise; lottery_spin resets the spin state only when the server returns a
                // different sequence.
                if (!string.IsNullOrEmpty(PlayerPrefs.GetString("lottery_spin_seq")))
                {
                    yield return StartCoroutine(lottery_spin(PlayerPrefs.GetString("lottery_spin_seq")));
                }
                else
                {
                    yield return StartCoroutine(lottery_spin(string.Empty));
                }
            }
            else
            {
                // A stats request error quits the application.
                Application.Quit();
            }
        }
        else
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Runs before Start and before any input, so the strips exist before Start's server calls
    /// finish.
    /// </summary>
    public virtual void Awake()
    {
        Screen.SetResolution(1024, 600, true);
        Application.targetFrameRate = 35;
        if (GameObject.FindWithTag("Player"))
            userData = GameObject.FindWithTag("Player").GetComponent<UserData>();
        game_use = true;
        // A missing preference reads as 0, which falls through to the last branch.
        slot_speed = (int)PlayerPrefs.GetFloat("Slot_speed");
        // Debug-quick mode gives very short strips: reel 0 gets 4 + 1 = 5 slots and reel 3 gets 4
        // + 13 = 17.
        if (userData.isDebug && userData.isQuick)
        {
            iconsPerReel = 4;
            iconsPerReelDifference = 1;
        }
        else if (slot_speed == 1)
        {
            // Higher speed settings shorten the strips, so the reels travel less; speed 5 gives
            // reel 3 10 + (3 × 10 + 10) = 50 slots, against 12 + (3 × 12 + 20) = 68 at speed 3.
            iconsPerReel = 14;
            iconsPerReelDifference = 20;
            slot_end_delay = 1f;
        }
        else if (slot_speed == 2)
        {
            iconsPerReel = 13;
            iconsPerReelDifference = 20;
            slot_end_delay = 1f;
        }
        else if (slot_speed == 3)
        {
            iconsPerReel = 12;
            iconsPerReelDifference = 20;
            slot_end_delay = 1f;
        }
        else if (slot_speed == 4)
        {
            iconsPerReel = 11;
            iconsPerReelDifference = 15;
            slot_end_delay = 0.8f;
        }
        else if (slot_speed == 5)
        {
            iconsPerReel = 10;
            iconsPerReelDifference = 10;
            slot_end_delay = 0.6f;
        }
        else
        {
            // Any other value keeps the inspector's iconsPerReelDifference.
            iconsPerReel = 12;
            slot_end_delay = 1f;
        }
        stopButton.SetActive(false);
        buttonInfo[0].sprite.SetActive(true);
        // Must run after iconsPerReel and iconsPerReelDifference are chosen, since every strip
        // length is derived from them.
        GenerateNewReels(0);
        lineCount = linesInfo.lineInfo.Length;
        iconsSet = true;
        fadeValue = 1f;
    }

    public virtual void Update()
    {
        // The first Escape press opens the quit popup and records the time.
        if (Input.GetKeyDown(KeyCode.Escape) && quit_visual == false && quit_diffTime == 0)
        {
            quit_visual = true;
            quit_leftTime = Time.time;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && quit_visual == true && (Time.time - quit_diffTime > 0))
        {
            // A second Escape while the popup is showing clears the stored credentials through
            // LogOut and loads the lobby.
            quit_visual = false;
            quit_leftTime = 0;
            quit_diffTime = 0;
            LogOut();
            Application.LoadLevel("Lobby");
        }
        if (quit_visual)
        {
            // Whole seconds since the first press; at 3 the popup closes and the next Escape
            // starts over.
            quit_diffTime = (int)(Time.time - quit_leftTime);
            if (quit_diffTime >= 3)
            {
                quit_visual = false;
                quit_leftTime = 0;
                quit_diffTime = 0;
            }
        }
        // Frame-rate readout: frames counted over each updateInterval window, e.g. 18 frames in
        // 0.5 s shows 36.
        timeleft -= Time.deltaTime;
        accum += Time.deltaTime;
        ++frames;
        if (timeleft <= 0f)
        {
            userData.Frame_Value.text = (frames / accum).ToString("n0");
            timeleft = updateInterval;
            accum = 0f;
            frames = 0;
        }
        if (Input.GetMouseButtonDown(0))
            Click(Input.mousePosition);
        // Each spinning reel slides down toward its targetPosition. MoveTowards lands exactly on
        // the target, so the equality check fires, and StopReel clears the reel's spinning flag
        // before its first yield, so only one StopReel starts per reel.
        for (int i = 0; i < reelInfo.Length; i++)
        {
            if (reelInfo[i].spinning)
            {
                Vector3 pos = reelInfo[i].reel.transform.position;
                // Heights are truncated to int for the distance test in get_reelSpeed.
                curSpinSpeed[i] = get_reelSpeed(i, (int)reelInfo[i].targetPosition, (int)pos.y);
                pos.y = Mathf.MoveTowards(pos.y, reelInfo[i].targetPosition, curSpinSpeed[i] * Time.deltaTime);
                reelInfo[i].reel.transform.position = pos;
                if (pos.y == reelInfo[i].targetPosition)
                    StartCoroutine(StopReel(i));
            }
        }
    }

    /// <summary>
    /// Reports whether a fixed file exists on external storage.
    /// </summary>
    public virtual bool ReadCheck()
    {
        return System.IO.File.Exists("/sdcard/1995.txt");
    }

    /// <summary>
    /// Runs only when a static code is set: it stops the looping spin audio, plays the clip
    /// UserData maps that code to, and holds for half a second before updateRotateReel highlights
    /// the win.
    /// </summary>
    public virtual IEnumerator winnerSound()
    {
        int soundsel = 0;
        if (userData.staticCode != string.Empty)
        {
            if (specialAudio && specialAudio.isPlaying)
                specialAudio.Stop();
            soundsel = userData.getWinnerSound(userData.staticCode);
            audio.volume = audioInfo[soundsel].audioVolume;
            audio.PlayOneShot(audioInfo[soundsel].audioClip);
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Slots added to reel index's strip beyond iconsPerReel. Because the offset grows by
    /// iconsPerReel per reel, later reels have longer strips and stop later: with 12 and 20 the
    /// offsets are 20, 32, 44 and 56.
    /// </summary>
    public virtual int get_extraIcons(int index)
    {
        return index * iconsPerReel + iconsPerReelDifference;
    }

    /// <summary>
    /// sp is the target height and ep the current one. Reels move down, so chk is negative and
    /// rises toward 0. Within 40 units the speed eases toward 15 with factor deltaTime × 4;
    /// otherwise it eases toward spinSpeed with factor deltaTime × 1.2. At 35 fps a braking frame
    /// from 150 gives 150 + (15 − 150) × 0.114 ≈ 134.6, truncated to 134.
    /// </summary>
    public virtual int get_reelSpeed(int index, int sp, int ep)
    {
        int num;
        int chk = sp - ep;
        if (chk > -40)
            num = (int)Mathf.Lerp(curSpinSpeed[index], 15f, Time.deltaTime * 4f);
        else
            num = (int)Mathf.Lerp(curSpinSpeed[index], spinSpeed, Time.deltaTime * 1.2f);
        return num;
    }

    /// <summary>
    /// Grays every button except Coupon; Click treats gray buttons as disabled, so this locks input
    /// during a spin while coupons stay available.
    /// </summary>
    public virtual void DarkenButtons()
    {
        for (int i = 0; i < buttonInfo.Length; i++)
            if (buttonInfo[i].functionType != ButtonInfo.FunctionType.Coupon
                && buttonInfo[i].sprite != null
                && buttonInfo[i].sprite.GetComponent<SpriteRenderer>().material.color != Color.gray)
                buttonInfo[i].sprite.GetComponent<SpriteRenderer>().material.color = Color.gray;
    }

    /// <summary>
    /// Restores the idle state: the stop button is hidden and grayed, the spin button is shown, and
    /// every button is white, which Click treats as enabled.
    /// </summary>
    public virtual void LightenButtons()
    {
        stopButton.SetActive(false);
        stopButton.GetComponent<SpriteRenderer>().material.color = Color.gray;
        buttonInfo[0].sprite.SetActive(true);
        buttonInfo[0].sprite.GetComponent<SpriteRenderer>().material.color = Color.white;
        for (int i = 0; i < buttonInfo.Length; i++)
            if (buttonInfo[i].sprite != null
                && buttonInfo[i].sprite.GetComponent<SpriteRenderer>().material.color != Color.white)
                buttonInfo[i].sprite.GetComponent<SpriteRenderer>().material.color = Color.white;
    }

    /// <summary>
    /// Only taps that hit a collider within 100 units of the camera count, and an open popup blocks
    /// all of them.
    /// </summary>
    public virtual void Click(Vector3 position)
    {
        Ray ray = camera.ScreenPointToRay(position);
        RaycastHit hit;
        if (isPopupMode)
            return;
        if (Physics.Raycast(ray, out hit, 100f))
        {
            // Stopping cancels auto-spin only; the reels still run to their targets.
            if (hit.transform == stopButton.transform && stopButton.activeSelf)
            {
                if (audioInfo.Length > 0 && audioInfo[1].audioClip)
                {
                    audio.volume = audioInfo[1].audioVolume;
                    audio.PlayOneShot(audioInfo[1].audioClip);
                }
                scattersLeft = 0;
                stopButton.SetActive(false);
                buttonInfo[0].sprite.SetActive(true);
            }
            else
            {
                for (int j = 0; j < buttonInfo.Length; j++)
                {
                    ButtonInfo bi = buttonInfo[j];
                    if (bi.sprite != null && hit.transform == bi.sprite.transform)
                    {
                        if (audioInfo.Length > 0 && audioInfo[1].audioClip)
                        {
                            audio.volume = audioInfo[1].audioVolume;
                            audio.PlayOneShot(audioInfo[1].audioClip);
                        }
                        // Spin is dispatched by name with the one-line bet as Deduction, and the
                        // spin button swaps to the stop button at once. Other buttons that are not
                        // grayed call the method named after their function type, such as Coupon
                        // or Clear.
                        if (bi.functionType == ButtonInfo.FunctionType.Spin)
                        {
                            if (bi.sprite.activeSelf && bi.sprite.GetComponent<SpriteRenderer>().material.color != Color.gray)
                            {
                                gameObject.SendMessage(bi.functionType.ToString(), userData.oneBetMoney);
                                buttonInfo[0].sprite.SetActive(false);
                                buttonInfo[0].sprite.GetComponent<SpriteRenderer>().material.color = Color.gray;
                                stopButton.SetActive(true);
                                stopButton.GetComponent<SpriteRenderer>().material.color = Color.white;
                            }
                        }
                        else if (bi.sprite.GetComponent<SpriteRenderer>().material.color != Color.gray)
                            Invoke(bi.functionType.ToString(), 0f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// With starting 0 the strips are built from scratch; with 1 the slot objects are reused and
    /// only icons are reassigned. In both cases faceIcons is refreshed afterwards from the new
    /// strip ends.
    /// </summary>
    public virtual void GenerateNewReels(int starting)
    {
        UpdateIconsPerReel(starting);
        PopulateFaceIcons();
    }

    /// <summary>
    /// Below no_count it reports success without a request; at or above it asks the server, and
    /// only an exact "Y" reply sets networkUse.
    /// </summary>
    public virtual IEnumerator networkCheck()
    {
        if (logcount >= no_count)
        {
            WWW www = null;
            string networkcheck_url = server_url + "/ajax/network.php";
            www = new WWW(networkcheck_url);
            yield return www;

            if (string.IsNullOrEmpty(www.error))
            {
                if (www.text == "Y")
                    networkUse = true;
            }
            else
                networkUse = false;
        }
        else
        {
            networkUse = true;
        }
    }

    /// <summary>
    /// Deduction is the bet. The order is: play gates (network check, pattern streak), pigMoney
    /// transfer, charge, event-mode step, strip rebuild with the new outcome, log, then reel start.
    /// </summary>
    public virtual IEnumerator Spin(float Deduction)
    {
        string eventCount = null;
        int sevenModeCheck = -1;
        int barModeCheck = -1;
        int eventIndex = -1;
        networkUse = false;
        yield return StartCoroutine(networkCheck());

        // A failed check clears game_use, which also shows the wait popup in OnGUI.
        if (!networkUse)
        {
            game_use = false;
            yield break;
        }
        // A streak above three blocks play and resets the counter.
        if (card_count > 3)
        {
            game_use = false;
            card_count = 0;
            yield break;
        }
        // pigMoney is moved into coins before the bet is charged.
        if (userData.pigMoney > 0)
        {
            userData.AddCoins(userData.pigMoney, true, 250);
            PlayerPrefs.SetFloat("pigMoney", 0f);
            userData.pigMoney = 0;
        }
        // Requires idle reels, play allowed and a non-empty static table; the bet may be covered
        // by coins and gifts together.
        if (!spinning && game_use && userData.static_Hashmap.Count > 0)
        {
            if (Deduction <= userData.coins + userData.gifts)
            {
                if (specialAudio && !specialAudio.isPlaying)
                    specialAudio.Play();
                userData.stoplineFlick();
                // Hides the win flashes left on the three visible slots of every reel.
                for (int i = 0; i < reelInfo.Length; i++)
                {
                    reelInfo[i].slotOrder[reelInfo[i].slotOrder.Length - 1].flash.SetActive(false);
                    reelInfo[i].slotOrder[reelInfo[i].slotOrder.Length - 2].flash.SetActive(false);
                    reelInfo[i].slotOrder[reelInfo[i].slotOrder.Length - 3].flash.SetActive(false);
                }
                effectsTimer = 0f;
                scatterTimer = 0f;
                // Coins pay first and gifts cover the rest: with 2 coins and a bet of 3, 1 is
                // charged to gifts and coins drop to 0; with 0 coins all 3 come from gifts.
                if (userData.coins < Deduction)
                {
                    if (userData.coins > 0)
                    {
                        userData.OneSpin_gift((int)(Deduction - userData.coins));
                        userData.coins = 0;
                    }
                    else
                        userData.OneSpin_gift((int)Deduction);
                }
                else
                {
                    userData.OneSpin_coin((int)Deduction);
                }
                // A value above −1 from either check means the current reel state enters bar or
                // seven mode.
                sevenModeCheck = userData.getCurrentReelSevenModeCheck();
                barModeCheck = userData.getCurrentReelBarModeCheck();
                // A pending mini code fires once its countdown has gone below zero, only in
                // general mode with no event triggered; it moves to miniShotCode and the stored
                // code is cleared.
                if (userData.miniCode != string.Empty && userData.miniCount < 0 && userData.gameMode == (int)GameMode.generalMode && sevenModeCheck == -1 && barModeCheck == -1)
                {
                    userData.miniShotCode = userData.miniCode;
                    userData.miniCode = string.Empty;
                    PlayerPrefs.SetString("miniCode", string.Empty);
                    PlayerPrefs.SetFloat("miniCount", 25);
                }
                else if (userData.gameMode == (int)GameMode.generalMode && barModeCheck > -1)
                {
                    // Entering bar mode bumps this event's counter and persists the seven-field
                    // string, then resets eventSeqn[0] so bar spins count from zero; the saved
                    // string keeps the value from before the reset.
                    userData.gameMode = (int)GameMode.barMode;
                    eventIndex = userData.getCurrentReelEventSeqn();
                    userData.eventSeqn[eventIndex] = userData.eventSeqn[eventIndex] + 1;
                    eventCount = userData.gameMode + "_" + userData.eventSeqn[0] + "_" + userData.eventSeqn[2] + "_" + userData.eventSeqn[3] + "_" + userData.eventSeqn[5] + "_" + userData.eventSeqn[8] + "_" + userData.eventSeqn[9];
                    PlayerPrefs.SetString("Event_Count", eventCount);
                    userData.eventSeqn[0] = 0;
                    if (userData.miniCount >= 0)
                        userData.miniCount = userData.miniCount - 1;
                    userData.AddBonusSpin(1);
                }
                else if (userData.gameMode == (int)GameMode.generalMode && sevenModeCheck > -1)
                {
                    userData.gameMode = (int)GameMode.sevenMode;
                    eventIndex = userData.getCurrentReelEventSeqn();
                    userData.eventSeqn[eventIndex] = userData.eventSeqn[eventIndex] + 1;
                    eventCount = userData.gameMode + "_" + userData.eventSeqn[0] + "_" + userData.eventSeqn[2] + "_" + userData.eventSeqn[3] + "_" + userData.eventSeqn[5] + "_" + userData.eventSeqn[8] + "_" + userData.eventSeqn[9];
                    PlayerPrefs.SetString("Event_Count", eventCount);
                    userData.eventSeqn[0] = 0;
                    if (userData.miniCount >= 0)
                        userData.miniCount = userData.miniCount - 1;
                }
                else if (userData.gameMode == (int)GameMode.barMode && userData.eventSeqn[0] >= userData.fevMaxCt)
                {
                    // Bar mode ends once eventSeqn[0] reaches fevMaxCt, and that spin counts as a
                    // normal spin.
                    userData.gameMode = (int)GameMode.generalMode;
                    userData.AddSpin(1);
                    if (userData.miniCount >= 0)
                        userData.miniCount = userData.miniCount - 1;
                    eventCount = userData.gameMode + "_" + userData.eventSeqn[0] + "_" + userData.eventSeqn[2] + "_" + userData.eventSeqn[3] + "_" + userData.eventSeqn[5] + "_" + userData.eventSeqn[8] + "_" + userData.eventSeqn[9];
                    PlayerPrefs.SetString("Event_Count", eventCount);
                }
                else if (userData.gameMode == (int)GameMode.sevenMode)
                {
                    // Seven mode lasts a single spin, after which play returns to general.
                    userData.gameMode = (int)GameMode.generalMode;
                    userData.AddSpin(1);
                    if (userData.miniCount >= 0)
                        userData.miniCount = userData.miniCount - 1;
                    eventCount = userData.gameMode + "_" + userData.eventSeqn[0] + "_" + userData.eventSeqn[2] + "_" + userData.eventSeqn[3] + "_" + userData.eventSeqn[5] + "_" + userData.eventSeqn[8] + "_" + userData.eventSeqn[9];
                    PlayerPrefs.SetString("Event_Count", eventCount);
                }
                else if (userData.gameMode == (int)GameMode.generalMode)
                {
                    userData.AddSpin(1);
                    if (userData.miniCount >= 0)
                        userData.miniCount = userData.miniCount - 1;
                }
                else if (userData.gameMode == (int)GameMode.barMode)
                {
                    // Each bar-mode spin increments its counter, counts as a bonus spin and
                    // persists the string.
                    eventIndex = userData.getCurrentReelEventSeqn();
                    userData.eventSeqn[eventIndex] = userData.eventSeqn[eventIndex] + 1;
                    eventCount = userData.gameMode + "_" + userData.eventSeqn[0] + "_" + userData.eventSeqn[2] + "_" + userData.eventSeqn[3] + "_" + userData.eventSeqn[5] + "_" + userData.eventSeqn[8] + "_" + userData.eventSeqn[9];
                    PlayerPrefs.SetString("Event_Count", eventCount);
                    userData.AddBonusSpin(1);
                    if (userData.miniCount >= 0)
                        userData.miniCount = userData.miniCount - 1;
                }
                // Lottery fills result before its first yield, so the strip ends built here
                // already hold the new outcome.
                GenerateNewReels(1);
                if (userData.isDebug)
                    ((TextMesh)userData.spintCtSprite.GetComponent(typeof(TextMesh))).text = userData.spin_count.ToString("n0") + " c=" + userData.staticCode;

                // Lottery clears game_use synchronously at a debug section end; the bet then goes
                // back to coins and the reels never start.
                if (!game_use)
                {
                    userData.coins = (int)(userData.coins + Deduction);
                    scattersLeft = 0;
                    stopButton.SetActive(false);
                    buttonInfo[0].sprite.SetActive(true);
                    LightenButtons();
                    yield break;
                }
                string temp_cards = null;
                // Cards are the twelve grid digits joined together. When result[1] is positive,
                // result[14] is sent as points under a prefix: shot_ for a pending mini shot when
                // result[1] is 3, otherwise G_ in general mode, B_ in bar mode, and 7_ or S_ in
                // seven mode for event counter 8 or 9.
                if (result[1] > 0)
                {
                    temp_cards = result[2] + "" + result[3] + "" + result[4] + "" + result[5] + "" + result[6] + "" + result[7] + "" + result[8] + "" + result[9] + "" + result[10] + "" + result[11] + "" + result[12] + "" + result[13];
                    if (userData.miniShotCode != string.Empty && result[1] == 3)
                    {
                        StartCoroutine(PutLog(temp_cards, result[14], "shot_" + userData.miniShotCode, string.Empty));
                        userData.miniShotCode = string.Empty;
                        userData.miniCode = string.Empty;
                        PlayerPrefs.SetString("miniCode", string.Empty);
                        PlayerPrefs.SetString("miniShotCode", string.Empty);
                        PlayerPrefs.SetFloat("miniCount", 25);
                    }
                    else if (userData.gameMode == (int)GameMode.generalMode)
                        StartCoroutine(PutLog(temp_cards, result[14], "G_" + userData.staticCode, string.Empty));
                    else if (userData.gameMode == (int)GameMode.barMode)
                        StartCoroutine(PutLog(temp_cards, result[14], "B_" + userData.staticCode, string.Empty));
                    else if (userData.gameMode == (int)GameMode.sevenMode)
                    {
                        if (eventIndex == 8)
                            StartCoroutine(PutLog(temp_cards, result[14], "7_" + userData.staticCode, string.Empty));
                        else if (eventIndex == 9)
                            StartCoroutine(PutLog(temp_cards, result[14], "S_" + userData.staticCode, string.Empty));
                    }
                }
                else
                {
                    temp_cards = result[2] + "" + result[3] + "" + result[4] + "" + result[5] + "" + result[6] + "" + result[7] + "" + result[8] + "" + result[9] + "" + result[10] + "" + result[11] + "" + result[12] + "" + result[13];
                    // Spins that pay nothing log zero points, which PutLog may batch.
                    StartCoroutine(PutLog(temp_cards, 0, string.Empty, string.Empty));
                }
                userData.upDateEventText();
                DarkenButtons();
                // The flags are set only after the strips are rebuilt; Update starts moving the
                // reels on its next frame.
                spinning = true;
                for (int i = 0; i < reelCt; i++)
                    reelInfo[i].spinning = true;
                // Makes the spin repeat on its own after it stops, unless the stop button is
                // pressed.
                scattersLeft = 1;
                // The stop button appears 0.2 s later if Click has not shown it already.
                if (stopButton.activeSelf == false)
                {
                    yield return new WaitForSeconds(0.2f);
                    stopButton.SetActive(true);
                    buttonInfo[0].sprite.SetActive(false);
                }
            }
            else
            {
                // With too little credit, auto-spin ends and the spin button returns.
                scattersLeft = 0;
                stopButton.SetActive(false);
                buttonInfo[0].sprite.SetActive(true);
            }
        }
    }

    public virtual void Coupon()
    {
        CouponWindow = true;
    }

    public virtual void Clear()
    {
        ClearWindow = true;
    }

    /// <summary>
    /// After resizing, prevFaceIcons is made to point at faceIcons once icons exist, so both fields
    /// share one array. This works because UpdateIconsPerReel reads prevFaceIcons before
    /// PopulateFaceIcons overwrites faceIcons.
    /// </summary>
    public virtual void StorePreviousFaceIcons()
    {
        Array.Resize<int>(ref prevFaceIcons, reelInfo.Length * 3);
        if (iconsSet)
            prevFaceIcons = faceIcons;
    }

    /// <summary>
    /// Reads the visible icons from the last three slots of each strip, top row first, into reel ×
    /// 3 + row; with iconsPerReel 12, reel 1 (offset 32, length 44) reads slots 43, 42 and 41.
    /// </summary>
    public virtual void PopulateFaceIcons()
    {
        int faceSpriteOffset;
        Array.Resize<int>(ref faceIcons, reelInfo.Length * 3);
        Array.Resize<int>(ref faceSprites, reelInfo.Length * 3);
        for (int reel = 0; reel < reelInfo.Length; reel++)
        {
            faceSpriteOffset = get_extraIcons(reel);
            faceIcons[reel * 3] = reelInfo[reel]
                .slotOrder[iconsPerReel + faceSpriteOffset - 1]
                .ID;
            faceSprites[reel * 3] = iconsPerReel + faceSpriteOffset - 1;
            faceIcons[reel * 3 + 1] = reelInfo[reel]
                .slotOrder[iconsPerReel + faceSpriteOffset - 2]
                .ID;
            faceSprites[reel * 3 + 1] = iconsPerReel + faceSpriteOffset - 2;
            faceIcons[reel * 3 + 2] = reelInfo[reel]
                .slotOrder[iconsPerReel + faceSpriteOffset - 3]
                .ID;
            faceSprites[reel * 3 + 2] = iconsPerReel + faceSpriteOffset - 3;
        }
    }

    /// <summary>
    /// Payout stage awaited by StopReel after the last reel. A positive result[14] plays the win
    /// clip, waits 1 s, plays the code's winner sound, highlights the win and credits result[14] as
    /// gifts. In debug-quick mode the amount is credited with no sound or waiting.
    /// </summary>
    public virtual IEnumerator updateRotateReel()
    {
        if (userData.isDebug && userData.isQuick)
        {
            if (result[14] > 0)
                AddGifts(result[14], false);
        }
        else if (result[14] > 0)
        {
            if (audioInfo[3].audioClip)
                audio.PlayOneShot(audioInfo[3].audioClip);
            yield return new WaitForSeconds(1f);
            yield return StartCoroutine(winnerSound());
            if (userData.staticCode != string.Empty)
            {
                if (userData.gameMode == (int)GameMode.sevenMode)
                {
                    // Seven mode flashes every visible slot holding N_bigseven; other modes hand
                    // the code to lineFlick.
                    int p = 0;
                    while (p < reelInfo.Length)
                    {
                        if (reelInfo[p].slotOrder[reelInfo[p].slotOrder.Length - 1].ID == userData.N_bigseven)
                            reelInfo[p].slotOrder[reelInfo[p].slotOrder.Length - 1].flash.SetActive(true);
                        if (reelInfo[p].slotOrder[reelInfo[p].slotOrder.Length - 2].ID == userData.N_bigseven)
                            reelInfo[p].slotOrder[reelInfo[p].slotOrder.Length - 2].flash.SetActive(true);
                        if (reelInfo[p].slotOrder[reelInfo[p].slotOrder.Length - 3].ID == userData.N_bigseven)
                            reelInfo[p].slotOrder[reelInfo[p].slotOrder.Length - 3].flash.SetActive(true);
                        p++;
                    }
                }
                else
                {
                    userData.lineFlick(userData.staticCode);
                }
            }
            AddGifts(result[14], true);
            // Polls every 0.2 s until UserData reports isMinusMoney, so StopReel's respin waits
            // for it.
            while (!userData.isMinusMoney)
            {
                yield return new WaitForSeconds(0.2f);
            }
        }
        else
        {
            // A spin that pays nothing plays clip 0.
            if (audioInfo[0].audioClip)
                audio.PlayOneShot(audioInfo[0].audioClip);
        }
    }

    /// <summary>
    /// Started from Update as each reel reaches its target. The last reel index is 3, or 0 in
    /// debug-quick mode; the reel just before it stops the spin loop audio and plays clip 11.
    /// </summary>
    public virtual IEnumerator StopReel(int key)
    {
        int checkLastCt;
        if (userData.isDebug && userData.isQuick)
            checkLastCt = reelCt - 4;
        else
            checkLastCt = reelCt - 1;
        reelInfo[key].spinning = false;
        if (key == checkLastCt - 1)
        {
            specialAudio.Stop();
            if (audioInfo[11].audioClip)
                audio.PlayOneShot(audioInfo[11].audioClip);
        }
        // Only the last reel runs the payout and the end delay, then either repeats the spin when
        // auto-spin is on and credit covers the one-line bet, or re-enables the buttons.
        if (key == checkLastCt)
        {
            curSpinSpeed[0] = curSpinSpeed[1] = curSpinSpeed[2] = curSpinSpeed[3] = 0;
            yield return StartCoroutine(updateRotateReel());
            if (userData.isDebug && userData.isQuick) { }
            else
            {
                yield return new WaitForSeconds(slot_end_delay);
            }
            // spinning drops before the respin so Spin's idle check passes.
            spinning = false;
            if (scattersLeft > 0 && userData.coins + userData.gifts >= userData.oneBetMoney)
                StartCoroutine(Spin(userData.oneBetMoney));
            else
                LightenButtons();
        }
    }

    /// <summary>
    /// Creates reelCt fresh ReelInfo entries, each with an empty parent object under this one;
    /// UpdateIconsPerReel attaches the slot strips.
    /// </summary>
    public virtual void UpdateAmountOfReels()
    {
        Array.Resize<ReelInfo>(ref reelInfo, reelCt);
        for (int i = 0; i < reelCt; i++)
        {
            reelInfo[i] = new ReelInfo();
            reelInfo[i].reel = new GameObject();
            reelInfo[i].reel.name = "Reel " + i;
            reelInfo[i].reel.transform.parent = transform;
        }
    }

    /// <summary>
    /// Started from UpdateIconsPerReel on each spin; everything before its first yield runs at
    /// once, so result is set before the caller continues.
    /// </summary>
    public virtual IEnumerator Lottery()
    {
        result = new int[]
        {
            1,
            0,
            3,
            4,
            5,
            2,
            7,
            5,
            1,
            3,
            4,
            1,
            6,
            2,
            0
        };
        // The outcome comes from UserData and replaces the array above.
        result = userData.getReelArray();
        Color32 endColor = new Color32(0, 0, 0, 0);
        // result[0] picks the stats background tint; values not listed leave fully transparent
        // black.
        if (result[0] == 1)
            endColor = Color.white;
        else if (result[0] == 2)
            endColor = Color.green;
        else if (result[0] == 3)
            endColor = new Color32(42, 42, 235, 255);
        else if (result[0] == 5)
            endColor = new Color32(255, 79, 79, 255);
        else if (result[0] == 10)
            endColor = new Color32(204, 255, 255, 255);
        Debug.Log(" Lottery result = " + result[0]);
        GameObject.Find("Stat_Background").GetComponent<SpriteRenderer>().color = endColor;
        // Counts consecutive outcomes with this exact top-row pattern; any other outcome resets
        // the count to 0.
        if (result[2] == 3 && result[3] == 4 && result[4] == 5 && result[5] == 2)
            card_count = card_count + 1;
        else
            card_count = 0;
        // Once spin_count reaches the stored "section" preference, a new outcome table is
        // requested, or play stops in debug-quick mode. The request runs after Lottery's first
        // yield, so the current spin keeps its outcome.
        if (userData.isDebug && userData.isQuick)
        {
            if (userData.spin_count >= PlayerPrefs.GetFloat("section"))
            {
                Debug.Log(" 2  = " + userData.bigchance[2] + " 3 = " + userData.bigchance[3] + " 5 =  " + userData.bigchance[5] + " 8 = " + userData.bigchance[8] + " 9 = " + userData.bigchance[9]);
                game_use = false;
            }
        }
        else
        {
            if (userData.spin_count >= PlayerPrefs.GetFloat("section"))
            {
                yield return StartCoroutine(lottery_spin(string.Empty));
            }
        }
    }

    /// <summary>
    /// Seeds Unity's generator from the clock ticks, truncated to int, and fetches fresh cards.
    /// Each strip is then filled so that slots 0 to 2 show the previous picture, the last three
    /// show the new outcome and the middle gets random icons.
    /// </summary>
    public virtual void UpdateIconsPerReel(int starting)
    {
        int faceSpriteOffset;
        int k;
        GameObject extraEffect = null;
        UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;
        result = userData.getRandomCard();
        // First build: a random previous picture for all 12 cells, zero payout and log kind, tint
        // value 1, and fresh reel objects.
        if (starting == 0)
        {
            Array.Resize<int>(ref prevFaceIcons, reelInfo.Length * 3);
            for (k = 0; k < 12; k++)
                prevFaceIcons[k] = userData.getReelItemRandom();
            result[0] = 1;
            result[1] = 0;
            result[14] = 0;
            RemovePreviousReels();
            UpdateAmountOfReels();
        }
        else
        {
            StorePreviousFaceIcons();
            // Later builds save the visible picture, then start Lottery, which replaces result
            // with the real outcome.
            StartCoroutine(Lottery());
        }
        if (starting == 0)
        {
            for (int i = 0; i < reelInfo.Length; i++)
            {
                faceSpriteOffset = get_extraIcons(i);
                // Strip length is iconsPerReel + get_extraIcons(i); slot 0 sits lowest and higher
                // indices stack above it.
                reelInfo[i].slotOrder = new SlotInfo[iconsPerReel + faceSpriteOffset];
                for (int j = 0; j < iconsPerReel + faceSpriteOffset; j++)
                {
                    reelInfo[i].slotOrder[j] = new SlotInfo();
                    GameObject newSlot = new GameObject();
                    newSlot.AddComponent("SpriteRenderer");
                    newSlot.name = "Slot " + j;
                    reelInfo[i].slotOrder[j].sprite = newSlot;
                    reelInfo[i]
                        .slotOrder[j]
                        .sprite.transform.localScale = new Vector3(
                            iconSize + 0.24f,
                            iconSize,
                            1f
                        );
                    if (iconInfo.Length > 0)
                    {
                        int randomID = userData.getReelItemRandom();
                        int faceRow = 0;
                        if (j < 3)
                        {
                            // Slot j takes previous row 2 − j, so slot 2 carries the old top row,
                            // and a stored −1 is replaced by a random icon.
                            faceRow = 2 - j;
                            if (prevFaceIcons[i * 3 + faceRow] == -1)
                                reelInfo[i].slotOrder[j].ID = randomID;
                            else
                                reelInfo[i].slotOrder[j].ID = prevFaceIcons[i * 3 + faceRow];
                        }
                        else if (j > iconsPerReel + faceSpriteOffset - 4)
                        {
                            // The three highest slots take the new grid: faceRow 0 (the top slot)
                            // reads result[2 + i], row 1 result[6 + i] and row 2 result[10 + i];
                            // e.g. reel 2's middle slot reads result[8].
                            faceRow = iconsPerReel + faceSpriteOffset - 1 - j;
                            reelInfo[i].slotOrder[j].ID = result[2 + i + faceRow * 4];
                            // Only these final slots get a flash overlay; it is created once here
                            // and reused on later spins.
                            extraEffect = new GameObject();
                            extraEffect.AddComponent("SpriteRenderer");
                            extraEffect.name = "flash " + j;
                            reelInfo[i].slotOrder[j].flash = extraEffect;
                            reelInfo[i]
                                .slotOrder[j]
                                .flash.transform.localScale = new Vector3(
                                    iconSize + 0.33f,
                                    iconSize + 0.5f,
                                    1f
                                );
                            reelInfo[i]
                                .slotOrder[j]
                                .flash.GetComponent<SpriteRenderer>()
                                .sprite = iconInfo[12].sprite;
                        }
                        else
                        {
                            reelInfo[i].slotOrder[j].ID = randomID;
                        }
                        reelInfo[i]
                            .slotOrder[j]
                            .sprite.GetComponent<SpriteRenderer>()
                            .sprite = iconInfo[reelInfo[i].slotOrder[j].ID].sprite;
                        // Slot pitch is the sprite's full width and 1.3 × its height (extents ×
                        // 2.6), which leaves a gap between rows.
                        reelInfo[i].slotOrder[j].size = new Vector2(
                                reelInfo[i].slotOrder[j].sprite.renderer.bounds.extents.x * 2,
                                reelInfo[i].slotOrder[j].sprite.renderer.bounds.extents.y * 2.6f
                            );
                        // Reels start at x = −20.9 and are one slot width plus 1.18 units apart;
                        // slots sit at z 15, and the flash overlays are moved to z −1.
                        reelInfo[i]
                            .slotOrder[j]
                            .sprite.transform.position = new Vector3(
                                i * reelInfo[i].slotOrder[j].size.x - 20.9f + i * 1.18f,
                                reelInfo[i].reel.transform.position.y - 2.3f + j * reelInfo[i].slotOrder[j].size.y,
                                15f
                            );
                        if (reelInfo[i].slotOrder[j].flash)
                        {
                            reelInfo[i]
                                .slotOrder[j]
                                .flash.transform.position = reelInfo[i]
                                .slotOrder[j]
                                .sprite.transform.position;
                            Vector3 temp = reelInfo[i]
                                .slotOrder[j].flash.transform.position;
                            temp.z = -1;
                            reelInfo[i].slotOrder[j].flash.transform.position = temp;
                            extraEffect.transform.parent = reelInfo[i].reel.transform;
                        }
                    }
                    newSlot.transform.parent = reelInfo[i].reel.transform;
                }
                // The reel starts at −size.y + 1.5 and targets −size.y × (length − 2) + 1.5. Since
                // slot j sits at reel y − 2.3 + j × size.y, slots 0 to 2 at the start and the last
                // three slots at the target land at the same heights (−size.y − 0.8, −0.8 and
                // size.y − 0.8), so the scroll ends with the new grid where the old one began.
                RepositionReel(
                    i,
                    -reelInfo[i].slotOrder[0].size.y + 1.5f
                );
                k = iconsPerReel + faceSpriteOffset - 2;
                reelInfo[i].targetPosition = reelInfo[i].slotOrder[0].size.y * -k + 1.5f;
            }
        }
        else
        {
            // Reuse path: slot objects, sizes and flashes are kept, and only icon IDs and sprites
            // change, so the strip lengths must be the same as when they were first built.
            for (int i = 0; i < reelInfo.Length; i++)
            {
                faceSpriteOffset = get_extraIcons(i);
                for (int j = 0; j < iconsPerReel + faceSpriteOffset; j++)
                {
                    GameObject preSlot = reelInfo[i].slotOrder[j].sprite;
                    if (iconInfo.Length > 0)
                    {
                        int randomID = userData.getReelItemRandom();
                        int faceRow = 0;
                        if (j < 3)
                        {
                            faceRow = 2 - j;
                            if (prevFaceIcons[i * 3 + faceRow] == -1)
                                reelInfo[i].slotOrder[j].ID = randomID;
                            else
                                reelInfo[i].slotOrder[j].ID = prevFaceIcons[i * 3 + faceRow];
                        }
                        else if (j > iconsPerReel + faceSpriteOffset - 4)
                        {
                            faceRow = iconsPerReel + faceSpriteOffset - 1 - j;
                            reelInfo[i].slotOrder[j].ID = result[2 + i + faceRow * 4];
                        }
                        else
                        {
                            reelInfo[i].slotOrder[j].ID = randomID;
                        }
                        reelInfo[i]
                            .slotOrder[j]
                            .sprite.GetComponent<SpriteRenderer>()
                            .sprite = iconInfo[reelInfo[i].slotOrder[j].ID].sprite;
                    }
                    preSlot.transform.parent = reelInfo[i].reel.transform;
                }
                RepositionReel(
                    i,
                    -reelInfo[i].slotOrder[0].size.y + 1.5f
                );
                k = iconsPerReel + faceSpriteOffset - 2;
                reelInfo[i].targetPosition = reelInfo[i].slotOrder[0].size.y * -k
                    + 1.5f;
            }
        }
        prevIconCount = iconsPerReel;
    }

    /// <summary>
    /// Changes only the reel's y, keeping x and z.
    /// </summary>
    public virtual void RepositionReel(int ID, float yPos)
    {
        Vector3 temppos = reelInfo[ID].reel.transform.position;
        temppos.y = yPos;
        reelInfo[ID].reel.transform.position = temppos;
    }

    /// <summary>
    /// Destroys slot sprites and reel parents at once; flash overlays are children of the reel and
    /// are destroyed along with it.
    /// </summary>
    public virtual void RemovePreviousReels()
    {
        if (reelInfo.Length > 0)
        {
            for (int j = 0; j < reelInfo.Length; ++j)
            {
                if (reelInfo[j].slotOrder.Length > 0)
                {
                    for (int i = 0; i < reelInfo[j].slotOrder.Length; ++i)
                        DestroyImmediate(reelInfo[j].slotOrder[i].sprite);
                }
                DestroyImmediate(reelInfo[j].reel);
            }
            GC.Collect();
        }
    }

    /// <summary>
    /// Credits coins through UserData with a third argument of amount / 20, e.g. 100 gives 5.
    /// </summary>
    public virtual void AddCoins(float amount, bool increment)
    {
        if (userData)
            userData.AddCoins((int)amount, increment, (int)(amount / 20f));
    }

    public virtual void AddGifts(float amount, bool increment)
    {
        if (userData)
            userData.AddGifts((int)amount, increment, 100);
    }

    /// <summary>
    /// Popups are drawn in order, so later ones cover earlier ones; isPopupMode is reset on each
    /// pass and set again by any open popup, and Click reads it.
    /// </summary>
    public virtual void OnGUI()
    {
        // Shown while the reels are idle and credit cannot cover the one-line bet.
        if (!spinning && userData.coins + userData.gifts < userData.oneBetMoney)
            GUI.DrawTexture(
                new Rect(
                    10f,
                    Screen.height / 2 - 170,
                    800f,
                    300f
                ),
                InsertCoinImage
            );
        GUI.color = Color.white;
        isPopupMode = false;
        // Back-button popup: cancels auto-spin and closes the coupon and clear windows.
        if (quit_visual)
        {
            isPopupMode = true;
            scattersLeft = 0;
            CouponWindow = false;
            ClearWindow = false;
            GUI.BeginGroup(
                new Rect(0f, 0f, Screen.width, Screen.height),
                "Clear_window",
                "Box"
            );
            GUI.DrawTexture(
                new Rect(0f, 0f, Screen.width, Screen.height),
                backImage
            );
            GUI.Box(
                new Rect(0f, 0f, Screen.width, Screen.height),
                "\r\n\r\n! Press again the 'Back' button to go to the lobby.",
                popStyle
            );
            GUI.EndGroup();
        }
        // Coupon window: OK loads the lobby scene and Cancel closes the window; the typed number
        // stays in coupon_number.
        if (CouponWindow)
        {
            isPopupMode = true;
            ClearWindow = false;
            GUI.BeginGroup(
                new Rect(
                    100f,
                    Screen.height / 2 - 250,
                    600f,
                    400f
                )
            );
            GUI.DrawTexture(new Rect(0f, 0f, 600f, 400f), backImage);
            GUI.Box(
                new Rect(0f, 40f, 600f, 200f),
                "The free charge (AD).\r\n\r\nLobby to go.",
                popStyle
            );
            GUI.SetNextControlName("coupon_id");
            coupon_number = GUI.TextField(
                    new Rect(150f, 210f, 300f, 100f),
                    coupon_number,
                    25,
                    popStyle
                );
            if (GUI.Button(new Rect(70f, 250f, 200f, 190f), okImage, popStyle))
                Application.LoadLevel("Lobby");
            if (GUI.Button(new Rect(330f, 250f, 200f, 190f), cancelImage, popStyle))
                CouponWindow = false;
            GUI.EndGroup();
        }
        // Shown after the server rejects a coupon number in SetCoupon.
        if (alertPop)
        {
            isPopupMode = true;
            GUI.BeginGroup(
                new Rect(
                    100f,
                    Screen.height / 2 - 250,
                    600f,
                    400f
                )
            );
            GUI.DrawTexture(new Rect(0f, 0f, 600f, 400f), backImage);
            GUI.Box(
                new Rect(60f, 20f, 500f, 100f),
                "\r\n없는 프로모션 번호 입니다.",
                popStyle
            );
            if (GUI.Button(new Rect(180f, 180f, 250f, 110f), okImage, popStyle))
                alertPop = false;
            GUI.EndGroup();
        }
        // OK calls userData.Clear, logs pigMoney as negative points with kind "Clear", then moves
        // any pigMoney into coins.
        if (ClearWindow && !spinning)
        {
            isPopupMode = true;
            CouponWindow = false;
            GUI.BeginGroup(
                new Rect(
                    100f,
                    Screen.height / 2 - 250,
                    600f,
                    400f
                )
            );
            GUI.DrawTexture(new Rect(0f, 0f, 600f, 400f), backImage);
            GUI.Box(
                new Rect(0f, 0f, 600f, 200f),
                "BONUS를 저장 하시겠습니까?",
                popStyle
            );
            if (GUI.Button(new Rect(70f, 230f, 200f, 90f), okImage, popStyle))
            {
                userData.Clear();
                StartCoroutine(PutLog(string.Empty, -1 * userData.pigMoney, string.Empty, "Clear"));
                if (userData.pigMoney > 0)
                {
                    userData.AddCoins(userData.pigMoney, true, 250);
                    PlayerPrefs.SetFloat("pigMoney", 0f);
                    userData.pigMoney = 0;
                }
                ClearWindow = false;
            }
            if (GUI.Button(new Rect(330f, 230f, 200f, 90f), cancelImage, popStyle))
                ClearWindow = false;
            GUI.EndGroup();
        }
        // Every failed server step lands here; OK re-enables play, and the next Spin runs its
        // checks again.
        if (!game_use)
        {
            ClearWindow = false;
            CouponWindow = false;
            GUI.BeginGroup(
                new Rect(
                    Screen.width / 2 - 400,
                    Screen.height / 2 - 250,
                    800f,
                    500f
                )
            );
            GUI.DrawTexture(
                new Rect(0f, 0f, 800f, 500f),
                backImage
            );
            GUI.Box(
                new Rect(60f, 60f, 700f, 100f),
                "\r\nWhile the network is not smooth. Please wait.",
                popStyle
            );
            if (GUI.Button(new Rect(280f, 225f, 250f, 110f), okImage, popStyle))
            {
                scattersLeft = 0;
                stopButton.SetActive(false);
                buttonInfo[0].sprite.SetActive(true);
                game_use = true;
            }
            GUI.EndGroup();
        }
    }

    /// <summary>
    /// Clears the stored credentials and balances; with device_id empty, the next Start quits the
    /// application.
    /// </summary>
    public virtual void LogOut()
    {
        PlayerPrefs.SetString("allper", string.Empty);
        PlayerPrefs.SetString("device_id", string.Empty);
        PlayerPrefs.SetString("device_name", string.Empty);
        PlayerPrefs.SetFloat("Coins", 0f);
        PlayerPrefs.SetFloat("Gifts", 0f);
        PlayerPrefs.SetFloat("Spin_Count", 0f);
    }

    /// <summary>
    /// A positive integer reply credits that many coins, plays clip 2, logs it with kind "Coupon"
    /// and closes the window; zero or less raises the alert. A request error stops play with reason
    /// 3.
    /// </summary>
    public virtual IEnumerator SetCoupon(string cn)
    {
        string coupon_url = server_url + "/ajax/coupon_chk.php?device_id=" + device_id + "&coupon_id=" + cn;
        iscoupon_Double = true;
        WWW www = new WWW(coupon_url);
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            if (!string.IsNullOrEmpty(www.text))
            {
                int use_coupon = int.Parse(www.text);
                if (use_coupon > 0)
                {
                    userData.AddCoins(use_coupon, true, use_coupon / 10);
                    if (audioInfo[2].audioClip)
                    {
                        audio.volume = audioInfo[2].audioVolume;
                        audio.PlayOneShot(audioInfo[2].audioClip);
                    }
                    yield return StartCoroutine(
                        PutLog(string.Empty, use_coupon, string.Empty, "Coupon")
                    );
                    CouponWindow = false;
                }
                else
                {
                    alertPop = true;
                }
            }
            coupon_number = string.Empty;
        }
        else
        {
            game_use = false;
            game_use_why = 3;
        }
        iscoupon_Double = false;
    }

    /// <summary>
    /// Throttled result logger: it sends when points are nonzero or coins are at most no_count
    /// one-line bets (a bet of 3 gives 30 coins), and otherwise only on every no_count-th call. The
    /// URL carries balances, spin count, the seven-field event string, the grid digits, points and
    /// both kinds.
    /// </summary>
    public virtual IEnumerator PutLog(string cards, int point, string event_kind, string kind)
    {
        bool doit = false;
        if (point != 0 || userData.coins <= userData.oneBetMoney * no_count)
        {
            doit = true;
            logcount = 0;
        }
        else
        {
            logcount = logcount + 1;
            if (logcount >= no_count)
            {
                doit = true;
                logcount = 0;
            }
        }
        if (doit)
        {
            WWW www = null;
            bool bTemp = false;
            if (RuntimeServices.ToBool(device_id))
            {
                string putLog_url = server_url + "/ajax/setlog.php?device_id=" + device_id
                    + "&coins=" + userData.coins
                    + "&gifts=" + userData.gifts
                    + "&spin_count=" + userData.spin_count
                    + "&event_count=" + userData.gameMode + "_" + userData.eventSeqn[0] + "_" + userData.eventSeqn[2] + "_" + userData.eventSeqn[3] + "_" + userData.eventSeqn[5] + "_" + userData.eventSeqn[8] + "_" + userData.eventSeqn[9]
                    + "&cards=" + cards
                    + "&point=" + point
                    + "&event_kind=" + event_kind
                    + "&kind=" + kind;
                // Up to four attempts are made. An attempt counts only when there is no error and
                // the reply is at most 10 characters; if none succeeds, play stops with reason 2.
                for (int i = 0; i < 4; i++)
                {
                    www = new WWW(putLog_url);
                    yield return www;

                    if (string.IsNullOrEmpty(www.error))
                    {
                        // A reply "a,b" of up to 12 characters sets the start money from a, with
                        // empty counting as "0". When b is non-empty it also stores a new mini
                        // code with a 25-spin countdown in the preferences.
                        if (!string.IsNullOrEmpty(www.text) && www.text.Length <= 12)
                        {
                            string[] rValarr_1 = www.text.Split(new string[] { "," }, StringSplitOptions.None);
                            if (rValarr_1.Length == 2)
                            {
                                if (rValarr_1[0] == string.Empty)
                                    userData.set37startMoney("0");
                                else
                                    userData.set37startMoney(rValarr_1[0]);
                                Debug.Log("event_code=" + www.text);
                                if (rValarr_1[1] != string.Empty)
                                {
                                    userData.miniCode = userData.setMixing(rValarr_1[1]);
                                    userData.miniCount = 25;
                                    userData.miniShotCode = string.Empty;
                                    PlayerPrefs.SetString("miniCode", userData.miniCode);
                                    PlayerPrefs.SetFloat("miniCount", 25);
                                    PlayerPrefs.SetString("miniShotCode", string.Empty);
                                }
                            }
                        }
                        if (www.text.Length <= 10)
                        {
                            bTemp = true;
                            break;
                        }
                    }
                }
                if (!bTemp)
                {
                    game_use_why = 2;
                    game_use = false;
                }
            }
        }
    }

    /// <summary>
    /// Fetches the outcome table. The reply is "sequence/data": the sequence is saved for the next
    /// Start, the data goes to setStaticts, and a changed sequence resets the spin state. An error
    /// or an empty reply retries, up to four requests, and total failure stops play with reason 1.
    /// </summary>
    public virtual IEnumerator lottery_spin(string seqn)
    {
        string lottery_spin_url = server_url + "/ajax/lottery_spin.php?device_id=" + device_id + "&lottery_spin_seq=" + seqn;
        bool game_setting = false;
        WWW www_ = null;
        Debug.Log("lottery_spin " + lottery_spin_url);
        for (int i = 0; i < 4; i++)
        {
            www_ = new WWW(lottery_spin_url);
            yield return www_;

            if (string.IsNullOrEmpty(www_.error))
            {
                string rVal_ = www_.text;
                if (!string.IsNullOrEmpty(rVal_))
                {
                    string[] rValarr_ = rVal_.Split(new string[] { "/" }, StringSplitOptions.None);
                    PlayerPrefs.SetString("lottery_spin_seq", rValarr_[0]);
                    PlayerPrefs.Save();
                    userData.setStaticts(rValarr_[1]);
                    if (seqn != rValarr_[0])
                        userData.initSpin();
                    game_setting = true;
                    break;
                }
            }
        }
        if (!game_setting)
        {
            game_use_why = 1;
            game_use = false;
        }
    }
}
