/*
 * Holds a reel game's coin and gift balances, builds the reel array for each spin, and animates
 * both balances on screen. Awake builds entries 0–27 of the jackpot table and setConfigure fills
 * entries 28–67, so any scan of the table that reaches those slots needs setConfigure to have run
 * first. setStaticts parses a schedule string into static_Hashmap (spin number to code) and
 * event_Hashmap (event index and count to code). getReelArray then looks up the current spin_count
 * in those maps and falls back to getRandomCard when no code is due. Payouts come from getMoney or
 * getSevenMoney, while AddCoins and AddGifts change the real totals that Update chases each frame
 * with the fluxCoins and fluxGifts display values.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

/// <summary>
/// Most methods here take a short code string. Character 0 is a multiplier read by setNumber, and
/// characters 1 to 3 are entry codes looked up in jackPotInfoLists. "0" marks an empty slot,
/// because no table entry uses it as a code.
/// </summary>
[Serializable]
public class UserData : MonoBehaviour
{
	public TextMesh Credit_Value;
	public TextMesh Gift_Value;
	public TextMesh Device_Value;
	public TextMesh Frame_Value;
	/// <summary>
	/// Value1 to Value5 receive the remaining counts that upDateEventText works out for event
	/// indices 8, 9, 2, 3 and 5, in that order.
	/// </summary>
	public TextMesh Value1;
	public TextMesh Value2;
	public TextMesh Value3;
	public TextMesh Value4;
	public TextMesh Value5;
	/// <summary>
	/// Shows the "S" entry's duplicate times oneBetMoney. Only set37startMoney writes it, so a
	/// later setBet does not refresh it.
	/// </summary>
	public TextMesh Value37st;
	/// <summary>
	/// AddGifts turns Win on. Update turns it off once fluxGifts has caught up with gifts.
	/// Win_Value's TextMesh shows the gift amount still left to count up.
	/// </summary>
	public GameObject Win;
	public GameObject Win_Value;
	/// <summary>
	/// Its TextMesh shows slot 0 of the array that getReelArray returns, which is the multiplier
	/// for that spin. Awake clears it.
	/// </summary>
	public GameObject doubleSprite;
	/// <summary>
	/// Awake shows this only when isDebug is set.
	/// </summary>
	public GameObject spintCtSprite;
	public GameObject betSprite;
	public GameObject fevSprite;
	/// <summary>
	/// Element 1's clip is the looping sound that FirstStop and AddGiftsDelay start, so the array
	/// needs at least two elements.
	/// </summary>
	public AudioInfo[] audioInfo;
	/// <summary>
	/// Each line sprite must carry a barLine component. lineFlick maps code characters 1, 2 and 3
	/// to line1, line2 and line3.
	/// </summary>
	public GameObject line1Sprite;
	public GameObject line2Sprite;
	public GameObject line3Sprite;
	[HideInInspector]
	public int coins;
	[HideInInspector]
	public int gifts;
	[HideInInspector]
	public int fluxCoins;
	[HideInInspector]
	public int fluxGifts;
	[HideInInspector]
	public int mfluxGifts;
	[HideInInspector]
	public float spin_count;
	[HideInInspector]
	public int incrementMuliplier;
	[HideInInspector]
	public double outGift;
	[HideInInspector]
	public float statPer;
	[HideInInspector]
	public int N_cherry;
	[HideInInspector]
	public int N_lemon;
	[HideInInspector]
	public int N_watermelon;
	[HideInInspector]
	public int N_jong;
	[HideInInspector]
	public int N_seven;
	[HideInInspector]
	public int N_star;
	[HideInInspector]
	public int N_target;
	[HideInInspector]
	public int N_1bar;
	[HideInInspector]
	public int N_2bar;
	[HideInInspector]
	public int N_3bar;
	[HideInInspector]
	public int N_bigseven;
	[HideInInspector]
	public int N_blank;
	[HideInInspector]
	public int N_Jobbar;
	[HideInInspector]
	public int N_37star;
	/// <summary>
	/// Ids 14 to 33 for the four-symbol pattern entries that setConfigure adds. Each id is shared
	/// by a letter entry and a numeral entry.
	/// </summary>
	private int N_1_1;
	private int N_1_2;
	private int N_1_3;
	private int N_2_1;
	private int N_3_1;
	private int N_4_1;
	private int N_4_2;
	private int N_4_3;
	private int N_4_4;
	private int N_4_5;
	private int N_4_6;
	private int N_5_1;
	private int N_6_1;
	private int N_7_1;
	private int N_8_1;
	private int N_8_2;
	private int N_8_3;
	private int N_8_4;
	private int N_8_5;
	private int N_8_6;
	[HideInInspector]
	public Hashtable static_Hashmap;
	[HideInInspector]
	public Hashtable event_Hashmap;
	[HideInInspector]
	public int item_Ct;
	[HideInInspector]
	public AudioSource specialAudio;
	[HideInInspector]
	public bool isMinusMoney;
	public bool isDebug;
	public bool isQuick;
	[HideInInspector]
	public int oneBetMoney;
	private GameObject flickObject;
	private int flickCount;
	private bool isflicking;
	[HideInInspector]
	public int gameMode;
	/// <summary>
	/// 68 slots. Slots 28–67 stay null until setConfigure runs, so any loop over the whole array
	/// that passes index 27 before then will dereference null.
	/// </summary>
	private jackPotInfo[] jackPotInfoLists;
	[HideInInspector]
	public string staticCode;
	[HideInInspector]
	public string miniCode;
	[HideInInspector]
	public int miniCount;
	[HideInInspector]
	public string miniShotCode;
	[HideInInspector]
	public int pigMoney;
	[HideInInspector]
	public int[] eventSeqn;
	/// <summary>
	/// Set when any schedule entry's kind character is "A". getReelArray then lets the random
	/// multiplier reach 10.
	/// </summary>
	private bool isshipbaedang;
	private string isEventMoney;
	[HideInInspector]
	public int[] bigchance;
	[HideInInspector]
	public int[] MaxBigChance;
	/// <summary>
	/// Upper limit that setFev clamps to, and the point at which AddSpin shows "0".
	/// </summary>
	[HideInInspector]
	public int fevMaxCt;
	/// <summary>
	/// AddGiftsDelay sets this to false to freeze the gift count-up while it waits. Update leaves
	/// the gift display alone until it turns true again.
	/// </summary>
	private bool giftMoveYN;
	private int totalMoney;
	/// <summary>
	/// Largest remainder, for the current difference band, that makes Update pause in
	/// AddGiftsDelay.
	/// </summary>
	private int termGifts;
	/// <summary>
	/// Together with giftMoveCt, this runs the opening pause after each AddGifts call. While it is
	/// true, FirstStop runs once per frame instead of the count-up.
	/// </summary>
	private bool isfirst_giftMove;
	private int giftMoveCt;

	/// <summary>
	/// Gives every symbol except cherry its numeric id. It also sets the default bet and flags
	/// before Awake runs.
	/// </summary>
	public UserData()
	{
		this.N_lemon = 1;
		this.N_watermelon = 2;
		this.N_jong = 3;
		this.N_seven = 4;
		this.N_star = 5;
		this.N_target = 6;
		this.N_1bar = 7;
		this.N_2bar = 8;
		this.N_3bar = 9;
		this.N_bigseven = 10;
		this.N_blank = 11;
		this.N_Jobbar = 12;
		this.N_37star = 13;
		this.N_1_1 = 14;
		this.N_1_2 = 15;
		this.N_1_3 = 16;
		this.N_2_1 = 17;
		this.N_3_1 = 18;
		this.N_4_1 = 19;
		this.N_4_2 = 20;
		this.N_4_3 = 21;
		this.N_4_4 = 22;
		this.N_4_5 = 23;
		this.N_4_6 = 24;
		this.N_5_1 = 25;
		this.N_6_1 = 26;
		this.N_7_1 = 27;
		this.N_8_1 = 28;
		this.N_8_2 = 29;
		this.N_8_3 = 30;
		this.N_8_4 = 31;
		this.N_8_5 = 32;
		this.N_8_6 = 33;
		this.static_Hashmap = new Hashtable();
		this.event_Hashmap = new Hashtable();
		this.item_Ct = 10;
		this.isMinusMoney = true;
		this.isQuick = true;
		this.oneBetMoney = 200;
		this.jackPotInfoLists = new jackPotInfo[68];
		this.fevMaxCt = 6;
		this.giftMoveYN = true;
		this.isfirst_giftMove = true;
	}

	/// <summary>
	/// The arrays have 10 slots so that event indices up to 9 fit. The table is built before
	/// set37startMoney, because that method searches the table for the "S" entry.
	/// </summary>
	public virtual void Awake()
	{
		this.eventSeqn = new int[10];
		this.bigchance = new int[10];
		this.MaxBigChance = new int[10];
		if (this.isDebug)
		{
			this.spintCtSprite.SetActive(true);
		}
		else
		{
			this.spintCtSprite.SetActive(false);
		}
		((TextMesh)this.doubleSprite.GetComponent(typeof(TextMesh))).text = string.Empty;
		// Arguments are code, duplicate, isbonus, bonusbadang, repeat, itemid, itemCt, title,
		// position and four symbols. Only "3" and "4" (isbonus 2, bonusbadang 8 and 9) and "C",
		// "F" and "I" (isbonus 1, bonusbadang 2, 3 and 5) carry an event index.
		this.jackPotInfoLists[0] = makeJackPotClass("1", 1, 0, 0, 0, this.N_cherry, 1, "체리1개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[1] = this.makeJackPotClass("2", 2, 0, 0, 0, this.N_cherry, 2, "체리2개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[2] = this.makeJackPotClass("3", 10, 2, 8, 3, this.N_cherry, 3, "체리3개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[3] = this.makeJackPotClass("4", 20, 2, 9, 1, this.N_cherry, 4, "체리4개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[4] = this.makeJackPotClass("5", 10, 0, 0, 0, this.N_lemon, 3, "망고3개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[5] = this.makeJackPotClass("6", 20, 0, 0, 0, this.N_lemon, 4, "망고4개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[6] = this.makeJackPotClass("7", 10, 0, 0, 0, this.N_watermelon, 3, "오렌지3개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[7] = this.makeJackPotClass("8", 20, 0, 0, 0, this.N_watermelon, 4, "오렌지4개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[8] = this.makeJackPotClass("9", 20, 0, 0, 0, this.N_jong, 3, "종3개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[9] = this.makeJackPotClass("A", 50, 0, 0, 0, this.N_jong, 4, "종4개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[10] = this.makeJackPotClass("B", 1, 0, 0, 0, this.N_seven, 2, "세븐2개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[11] = this.makeJackPotClass("C", 20, 1, 2, 2, this.N_seven, 3, "세븐3개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[12] = this.makeJackPotClass("D", 200, 0, 0, 0, this.N_seven, 4, "세븐4개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[13] = this.makeJackPotClass("E", 1, 0, 0, 0, this.N_star, 2, "스타2개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[14] = this.makeJackPotClass("F", 20, 1, 3, 2, this.N_star, 3, "스타3개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[15] = this.makeJackPotClass("G", 200, 0, 0, 0, this.N_star, 4, "스타4개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[16] = this.makeJackPotClass("H", 1, 0, 0, 0, this.N_target, 2, "타켓2개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[17] = this.makeJackPotClass("I", 20, 1, 5, 2, this.N_target, 3, "타켓3개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[18] = this.makeJackPotClass("J", 200, 0, 0, 0, this.N_target, 4, "타켓4개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[19] = this.makeJackPotClass("K", 50, 0, 0, 0, this.N_1bar, 3, "1바3개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[20] = this.makeJackPotClass("L", 250, 0, 0, 0, this.N_1bar, 4, "1바4개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[21] = this.makeJackPotClass("M", 100, 0, 0, 0, this.N_2bar, 3, "2바3개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[22] = this.makeJackPotClass("N", 500, 0, 0, 0, this.N_2bar, 4, "2바4개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[23] = this.makeJackPotClass("O", 150, 0, 0, 0, this.N_3bar, 3, "3바3개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[24] = this.makeJackPotClass("P", 750, 0, 0, 0, this.N_3bar, 4, "3바4개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[25] = this.makeJackPotClass("Q", 5, 0, 0, 0, this.N_Jobbar, 3, "잡바3개", 0, 0, 0, 0, 0);
		this.jackPotInfoLists[26] = this.makeJackPotClass("R", 20, 0, 0, 0, this.N_Jobbar, 4, "잡바4개", 0, 0, 0, 0, 0);
		// Position 1 makes its four layouts repeat the given symbols. set37startMoney later
		// replaces its duplicate of 500 with the saved value.
		this.jackPotInfoLists[27] = this.makeJackPotClass("S", 500, 0, 0, 0, this.N_37star, 4, "37별타", 1, this.N_3bar, this.N_seven, this.N_star, this.N_target);
		// Only these five indices get a cycle length. They are exactly the bonusbadang values of
		// the bonus entries, so every event index that a lookup can return has a nonzero divisor.
		this.MaxBigChance[2] = 2;
		this.MaxBigChance[3] = 2;
		this.MaxBigChance[5] = 2;
		this.MaxBigChance[8] = 3;
		this.MaxBigChance[9] = 1;
		// The saved value defaults to "0", which makes the "S" entry pay nothing until a value is
		// stored.
		string money = PlayerPrefs.GetString("st37", "0");
		set37startMoney(money);
	}

	/// <summary>
	/// Fills slots 28–67 with pairs of entries that share an id and four symbols. In each pair the
	/// letter entry has position 3 and the numeral entry has position 2. Only "Y" raises the
	/// duplicate of some numeral entries, for example ⅰ pays 150 instead of 3.
	/// </summary>
	public virtual void setConfigure(string isEvent)
	{
		this.isEventMoney = isEvent;
		if (this.isEventMoney == "Y")
		{
			// Position 3 codes are kept out of the middle slot and position 2 codes are pulled
			// into it by setMixing, so each entry of a pair lands in a different row.
			this.jackPotInfoLists[28] = this.makeJackPotClass("a", 3, 0, 0, 0, this.N_1_1, 4, "체리속 세븐", 3, this.N_cherry, this.N_seven, this.N_seven, this.N_cherry);
			this.jackPotInfoLists[29] = this.makeJackPotClass("ⅰ", 150, 0, 0, 0, this.N_1_1, 4, "체리속 세븐", 2, this.N_cherry, this.N_seven, this.N_seven, this.N_cherry);
			this.jackPotInfoLists[30] = this.makeJackPotClass("b", 3, 0, 0, 0, this.N_1_2, 4, "체리속 스타", 3, this.N_cherry, this.N_star, this.N_star, this.N_cherry);
			this.jackPotInfoLists[31] = this.makeJackPotClass("ⅱ", 150, 0, 0, 0, this.N_1_2, 4, "체리속 스타", 2, this.N_cherry, this.N_star, this.N_star, this.N_cherry);
			this.jackPotInfoLists[32] = this.makeJackPotClass("c", 3, 0, 0, 0, this.N_1_3, 4, "체리속 타켓 ", 3, this.N_cherry, this.N_target, this.N_target, this.N_cherry);
			this.jackPotInfoLists[33] = this.makeJackPotClass("ⅲ", 150, 0, 0, 0, this.N_1_3, 4, "체리속 타켓 ", 2, this.N_cherry, this.N_target, this.N_target, this.N_cherry);
			this.jackPotInfoLists[34] = this.makeJackPotClass("d", 1, 0, 0, 0, this.N_2_1, 4, "37타체", 3, this.N_3bar, this.N_seven, this.N_target, this.N_cherry);
			this.jackPotInfoLists[35] = this.makeJackPotClass("ⅳ", 1, 0, 0, 0, this.N_2_1, 4, "37타체", 2, this.N_3bar, this.N_seven, this.N_target, this.N_cherry);
			this.jackPotInfoLists[36] = this.makeJackPotClass("e", 6, 0, 0, 0, this.N_3_1, 4, "체리123", 3, this.N_cherry, this.N_1bar, this.N_2bar, this.N_3bar);
			this.jackPotInfoLists[37] = this.makeJackPotClass("ⅴ", 250, 0, 0, 0, this.N_3_1, 4, "체리123", 2, this.N_cherry, this.N_1bar, this.N_2bar, this.N_3bar);
			this.jackPotInfoLists[38] = this.makeJackPotClass("f", 2, 0, 0, 0, this.N_4_1, 4, "칼라또이또이", 3, this.N_seven, this.N_seven, this.N_star, this.N_star);
			this.jackPotInfoLists[39] = this.makeJackPotClass("ⅵ", 2, 0, 0, 0, this.N_4_1, 4, "칼라또이또이", 2, this.N_seven, this.N_seven, this.N_star, this.N_star);
			this.jackPotInfoLists[40] = this.makeJackPotClass("g", 2, 0, 0, 0, this.N_4_2, 4, "칼라또이또이", 3, this.N_seven, this.N_seven, this.N_target, this.N_target);
			this.jackPotInfoLists[41] = this.makeJackPotClass("ⅶ", 2, 0, 0, 0, this.N_4_2, 4, "칼라또이또이", 2, this.N_seven, this.N_seven, this.N_target, this.N_target);
			this.jackPotInfoLists[42] = this.makeJackPotClass("h", 2, 0, 0, 0, this.N_4_3, 4, "칼라또이또이", 3, this.N_star, this.N_star, this.N_seven, this.N_seven);
			this.jackPotInfoLists[43] = this.makeJackPotClass("ⅷ", 2, 0, 0, 0, this.N_4_3, 4, "칼라또이또이", 2, this.N_star, this.N_star, this.N_seven, this.N_seven);
			this.jackPotInfoLists[44] = this.makeJackPotClass("i", 2, 0, 0, 0, this.N_4_4, 4, "칼라또이또이", 3, this.N_star, this.N_star, this.N_target, this.N_target);
			this.jackPotInfoLists[45] = this.makeJackPotClass("ⅸ", 2, 0, 0, 0, this.N_4_4, 4, "칼라또이또이", 2, this.N_star, this.N_star, this.N_target, this.N_target);
			this.jackPotInfoLists[46] = this.makeJackPotClass("j", 2, 0, 0, 0, this.N_4_5, 4, "칼라또이또이", 3, this.N_target, this.N_target, this.N_seven, this.N_seven);
			this.jackPotInfoLists[47] = this.makeJackPotClass("ⅹ", 2, 0, 0, 0, this.N_4_5, 4, "칼라또이또이", 2, this.N_target, this.N_target, this.N_seven, this.N_seven);
			this.jackPotInfoLists[48] = this.makeJackPotClass("k", 2, 0, 0, 0, this.N_4_6, 4, "칼라또이또이", 3, this.N_target, this.N_target, this.N_star, this.N_star);
			this.jackPotInfoLists[49] = this.makeJackPotClass("Ⅰ", 2, 0, 0, 0, this.N_4_6, 4, "칼라또이또이", 2, this.N_target, this.N_target, this.N_star, this.N_star);
			this.jackPotInfoLists[50] = this.makeJackPotClass("l", 2, 0, 0, 0, this.N_5_1, 4, "체리속 바1", 3, this.N_cherry, this.N_1bar, this.N_1bar, this.N_cherry);
			this.jackPotInfoLists[51] = this.makeJackPotClass("Ⅱ", 250, 0, 0, 0, this.N_5_1, 4, "체리속 바1", 2, this.N_cherry, this.N_1bar, this.N_1bar, this.N_cherry);
			this.jackPotInfoLists[52] = this.makeJackPotClass("m", 2, 0, 0, 0, this.N_6_1, 4, "체리속 바2", 3, this.N_cherry, this.N_2bar, this.N_2bar, this.N_cherry);
			this.jackPotInfoLists[53] = this.makeJackPotClass("Ⅲ", 250, 0, 0, 0, this.N_6_1, 4, "체리속 바2", 2, this.N_cherry, this.N_2bar, this.N_2bar, this.N_cherry);
			this.jackPotInfoLists[54] = this.makeJackPotClass("n", 2, 0, 0, 0, this.N_7_1, 4, "체리속 바3", 3, this.N_cherry, this.N_3bar, this.N_3bar, this.N_cherry);
			this.jackPotInfoLists[55] = this.makeJackPotClass("Ⅳ", 250, 0, 0, 0, this.N_7_1, 4, "체리속 바3", 2, this.N_cherry, this.N_3bar, this.N_3bar, this.N_cherry);
			this.jackPotInfoLists[56] = this.makeJackPotClass("o", 20, 0, 0, 0, this.N_8_1, 4, "바 또이또이", 3, this.N_1bar, this.N_1bar, this.N_2bar, this.N_2bar);
			this.jackPotInfoLists[57] = this.makeJackPotClass("Ⅴ", 150, 0, 0, 0, this.N_8_1, 4, "바 또이또이", 2, this.N_1bar, this.N_1bar, this.N_2bar, this.N_2bar);
			this.jackPotInfoLists[58] = this.makeJackPotClass("p", 20, 0, 0, 0, this.N_8_2, 4, "바 또이또이", 3, this.N_1bar, this.N_1bar, this.N_3bar, this.N_3bar);
			this.jackPotInfoLists[59] = this.makeJackPotClass("Ⅵ", 150, 0, 0, 0, this.N_8_2, 4, "바 또이또이", 2, this.N_1bar, this.N_1bar, this.N_3bar, this.N_3bar);
			this.jackPotInfoLists[60] = this.makeJackPotClass("q", 20, 0, 0, 0, this.N_8_3, 4, "바 또이또이", 3, this.N_2bar, this.N_2bar, this.N_1bar, this.N_1bar);
			this.jackPotInfoLists[61] = this.makeJackPotClass("Ⅶ", 150, 0, 0, 0, this.N_8_3, 4, "바 또이또이", 2, this.N_2bar, this.N_2bar, this.N_1bar, this.N_1bar);
			this.jackPotInfoLists[62] = this.makeJackPotClass("r", 20, 0, 0, 0, this.N_8_4, 4, "바 또이또이", 3, this.N_2bar, this.N_2bar, this.N_3bar, this.N_3bar);
			this.jackPotInfoLists[63] = this.makeJackPotClass("Ⅷ", 150, 0, 0, 0, this.N_8_4, 4, "바 또이또이", 2, this.N_2bar, this.N_2bar, this.N_3bar, this.N_3bar);
			this.jackPotInfoLists[64] = this.makeJackPotClass("s", 20, 0, 0, 0, this.N_8_5, 4, "바 또이또이", 3, this.N_3bar, this.N_3bar, this.N_1bar, this.N_1bar);
			this.jackPotInfoLists[65] = this.makeJackPotClass("Ⅸ", 150, 0, 0, 0, this.N_8_5, 4, "바 또이또이", 2, this.N_3bar, this.N_3bar, this.N_1bar, this.N_1bar);
			this.jackPotInfoLists[66] = this.makeJackPotClass("t", 20, 0, 0, 0, this.N_8_6, 4, "바 또이또이", 3, this.N_3bar, this.N_3bar, this.N_2bar, this.N_2bar);
			this.jackPotInfoLists[67] = this.makeJackPotClass("Ⅹ", 150, 0, 0, 0, this.N_8_6, 4, "바 또이또이", 2, this.N_3bar, this.N_3bar, this.N_2bar, this.N_2bar);
		}
		else
		{
			// Same entries as the "Y" branch, so every call fills all 40 slots. Only duplicates
			// such as 3, 6, 2 and 20 replace the larger values.
			this.jackPotInfoLists[28] = this.makeJackPotClass("a", 3, 0, 0, 0, this.N_1_1, 4, "체리속 세븐", 3, this.N_cherry, this.N_seven, this.N_seven, this.N_cherry);
			this.jackPotInfoLists[29] = this.makeJackPotClass("ⅰ", 3, 0, 0, 0, this.N_1_1, 4, "체리속 세븐", 2, this.N_cherry, this.N_seven, this.N_seven, this.N_cherry);
			this.jackPotInfoLists[30] = this.makeJackPotClass("b", 3, 0, 0, 0, this.N_1_2, 4, "체리속 스타", 3, this.N_cherry, this.N_star, this.N_star, this.N_cherry);
			this.jackPotInfoLists[31] = this.makeJackPotClass("ⅱ", 3, 0, 0, 0, this.N_1_2, 4, "체리속 스타", 2, this.N_cherry, this.N_star, this.N_star, this.N_cherry);
			this.jackPotInfoLists[32] = this.makeJackPotClass("c", 3, 0, 0, 0, this.N_1_3, 4, "체리속 타켓 ", 3, this.N_cherry, this.N_target, this.N_target, this.N_cherry);
			this.jackPotInfoLists[33] = this.makeJackPotClass("ⅲ", 3, 0, 0, 0, this.N_1_3, 4, "체리속 타켓 ", 2, this.N_cherry, this.N_target, this.N_target, this.N_cherry);
			this.jackPotInfoLists[34] = this.makeJackPotClass("d", 1, 0, 0, 0, this.N_2_1, 4, "37타체", 3, this.N_3bar, this.N_seven, this.N_target, this.N_cherry);
			this.jackPotInfoLists[35] = this.makeJackPotClass("ⅳ", 1, 0, 0, 0, this.N_2_1, 4, "37타체", 2, this.N_3bar, this.N_seven, this.N_target, this.N_cherry);
			this.jackPotInfoLists[36] = this.makeJackPotClass("e", 6, 0, 0, 0, this.N_3_1, 4, "체리123", 3, this.N_cherry, this.N_1bar, this.N_2bar, this.N_3bar);
			this.jackPotInfoLists[37] = this.makeJackPotClass("ⅴ", 6, 0, 0, 0, this.N_3_1, 4, "체리123", 2, this.N_cherry, this.N_1bar, this.N_2bar, this.N_3bar);
			this.jackPotInfoLists[38] = this.makeJackPotClass("f", 2, 0, 0, 0, this.N_4_1, 4, "칼라또이또이", 3, this.N_seven, this.N_seven, this.N_star, this.N_star);
			this.jackPotInfoLists[39] = this.makeJackPotClass("ⅵ", 2, 0, 0, 0, this.N_4_1, 4, "칼라또이또이", 2, this.N_seven, this.N_seven, this.N_star, this.N_star);
			this.jackPotInfoLists[40] = this.makeJackPotClass("g", 2, 0, 0, 0, this.N_4_2, 4, "칼라또이또이", 3, this.N_seven, this.N_seven, this.N_target, this.N_target);
			this.jackPotInfoLists[41] = this.makeJackPotClass("ⅶ", 2, 0, 0, 0, this.N_4_2, 4, "칼라또이또이", 2, this.N_seven, this.N_seven, this.N_target, this.N_target);
			this.jackPotInfoLists[42] = this.makeJackPotClass("h", 2, 0, 0, 0, this.N_4_3, 4, "칼라또이또이", 3, this.N_star, this.N_star, this.N_seven, this.N_seven);
			this.jackPotInfoLists[43] = this.makeJackPotClass("ⅷ", 2, 0, 0, 0, this.N_4_3, 4, "칼라또이또이", 2, this.N_star, this.N_star, this.N_seven, this.N_seven);
			this.jackPotInfoLists[44] = this.makeJackPotClass("i", 2, 0, 0, 0, this.N_4_4, 4, "칼라또이또이", 3, this.N_star, this.N_star, this.N_target, this.N_target);
			this.jackPotInfoLists[45] = this.makeJackPotClass("ⅸ", 2, 0, 0, 0, this.N_4_4, 4, "칼라또이또이", 2, this.N_star, this.N_star, this.N_target, this.N_target);
			this.jackPotInfoLists[46] = this.makeJackPotClass("j", 2, 0, 0, 0, this.N_4_5, 4, "칼라또이또이", 3, this.N_target, this.N_target, this.N_seven, this.N_seven);
			this.jackPotInfoLists[47] = this.makeJackPotClass("ⅹ", 2, 0, 0, 0, this.N_4_5, 4, "칼라또이또이", 2, this.N_target, this.N_target, this.N_seven, this.N_seven);
			this.jackPotInfoLists[48] = this.makeJackPotClass("k", 2, 0, 0, 0, this.N_4_6, 4, "칼라또이또이", 3, this.N_target, this.N_target, this.N_star, this.N_star);
			this.jackPotInfoLists[49] = this.makeJackPotClass("Ⅰ", 2, 0, 0, 0, this.N_4_6, 4, "칼라또이또이", 2, this.N_target, this.N_target, this.N_star, this.N_star);
			this.jackPotInfoLists[50] = this.makeJackPotClass("l", 2, 0, 0, 0, this.N_5_1, 4, "체리속 바1", 3, this.N_cherry, this.N_1bar, this.N_1bar, this.N_cherry);
			this.jackPotInfoLists[51] = this.makeJackPotClass("Ⅱ", 2, 0, 0, 0, this.N_5_1, 4, "체리속 바1", 2, this.N_cherry, this.N_1bar, this.N_1bar, this.N_cherry);
			this.jackPotInfoLists[52] = this.makeJackPotClass("m", 2, 0, 0, 0, this.N_6_1, 4, "체리속 바2", 3, this.N_cherry, this.N_2bar, this.N_2bar, this.N_cherry);
			this.jackPotInfoLists[53] = this.makeJackPotClass("Ⅲ", 2, 0, 0, 0, this.N_6_1, 4, "체리속 바2", 2, this.N_cherry, this.N_2bar, this.N_2bar, this.N_cherry);
			this.jackPotInfoLists[54] = this.makeJackPotClass("n", 2, 0, 0, 0, this.N_7_1, 4, "체리속 바3", 3, this.N_cherry, this.N_3bar, this.N_3bar, this.N_cherry);
			this.jackPotInfoLists[55] = this.makeJackPotClass("Ⅳ", 2, 0, 0, 0, this.N_7_1, 4, "체리속 바3", 2, this.N_cherry, this.N_3bar, this.N_3bar, this.N_cherry);
			this.jackPotInfoLists[56] = this.makeJackPotClass("o", 20, 0, 0, 0, this.N_8_1, 4, "바 또이또이", 3, this.N_1bar, this.N_1bar, this.N_2bar, this.N_2bar);
			this.jackPotInfoLists[57] = this.makeJackPotClass("Ⅴ", 20, 0, 0, 0, this.N_8_1, 4, "바 또이또이", 2, this.N_1bar, this.N_1bar, this.N_2bar, this.N_2bar);
			this.jackPotInfoLists[58] = this.makeJackPotClass("p", 20, 0, 0, 0, this.N_8_2, 4, "바 또이또이", 3, this.N_1bar, this.N_1bar, this.N_3bar, this.N_3bar);
			this.jackPotInfoLists[59] = this.makeJackPotClass("Ⅵ", 20, 0, 0, 0, this.N_8_2, 4, "바 또이또이", 2, this.N_1bar, this.N_1bar, this.N_3bar, this.N_3bar);
			this.jackPotInfoLists[60] = this.makeJackPotClass("q", 20, 0, 0, 0, this.N_8_3, 4, "바 또이또이", 3, this.N_2bar, this.N_2bar, this.N_1bar, this.N_1bar);
			this.jackPotInfoLists[61] = this.makeJackPotClass("Ⅶ", 20, 0, 0, 0, this.N_8_3, 4, "바 또이또이", 2, this.N_2bar, this.N_2bar, this.N_1bar, this.N_1bar);
			this.jackPotInfoLists[62] = this.makeJackPotClass("r", 20, 0, 0, 0, this.N_8_4, 4, "바 또이또이", 3, this.N_2bar, this.N_2bar, this.N_3bar, this.N_3bar);
			this.jackPotInfoLists[63] = this.makeJackPotClass("Ⅷ", 20, 0, 0, 0, this.N_8_4, 4, "바 또이또이", 2, this.N_2bar, this.N_2bar, this.N_3bar, this.N_3bar);
			this.jackPotInfoLists[64] = this.makeJackPotClass("s", 20, 0, 0, 0, this.N_8_5, 4, "바 또이또이", 3, this.N_3bar, this.N_3bar, this.N_1bar, this.N_1bar);
			this.jackPotInfoLists[65] = this.makeJackPotClass("Ⅸ", 20, 0, 0, 0, this.N_8_5, 4, "바 또이또이", 2, this.N_3bar, this.N_3bar, this.N_1bar, this.N_1bar);
			this.jackPotInfoLists[66] = this.makeJackPotClass("t", 20, 0, 0, 0, this.N_8_6, 4, "바 또이또이", 3, this.N_3bar, this.N_3bar, this.N_2bar, this.N_2bar);
			this.jackPotInfoLists[67] = this.makeJackPotClass("Ⅹ", 20, 0, 0, 0, this.N_8_6, 4, "바 또이또이", 2, this.N_3bar, this.N_3bar, this.N_2bar, this.N_2bar);
		}
	}

	/// <summary>
	/// Stops at the first "S" entry. That entry sits at index 27, so this also works from Awake
	/// before slots 28 and up exist.
	/// </summary>
	public virtual void set37startMoney(string money)
	{
		int num = 0;
		jackPotInfo jackPotInfo = null;
		for (num = 0; num < this.jackPotInfoLists.Length; num++)
		{
			jackPotInfo = this.jackPotInfoLists[num];
			if ("S" == jackPotInfo.code)
			{
				jackPotInfo.duplicate = UnityBuiltins.parseInt(money);
				PlayerPrefs.SetString("st37", money);
				PlayerPrefs.Save();
				// For example, a saved value of "5" with a bet of 200 shows 1,000, formatted with
				// group separators by "n0".
				this.Value37st.text = (jackPotInfo.duplicate * this.oneBetMoney).ToString("n0");
				break;
			}
		}
	}

	/// <summary>
	/// Turns one multiplier character into a number. "A" to "D" give 10 to 13, digits parse
	/// normally, and null or empty gives 0. Any other non-numeric text makes int.Parse throw
	/// FormatException.
	/// </summary>
	public virtual int setNumber(string num)
	{
		int num2 = 0;
		if (!string.IsNullOrEmpty(num))
		{
			if (num == "A")
			{
				num2 = 10;
			}
			else
			{
				if (num == "B")
				{
					num2 = 11;
				}
				else
				{
					if (num == "C")
					{
						num2 = 12;
					}
					else
					{
						if (num == "D")
						{
							num2 = 13;
						}
						else
						{
							num2 = int.Parse(num);
						}
					}
				}
			}
		}
		// Clamps negatives such as "-3" to 0, so a multiplier can never reverse the sign of a
		// payout.
		if (num2 < 0)
		{
			num2 = 0;
		}
		return num2;
	}

	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, which is why each call adds 1.
	/// Group 1 gives 1–3 (lemon, watermelon, jong), group 2 gives 4–6 (seven, star, target), group
	/// 3 gives 7–9 (the bars), and any other group gives 0.
	/// </summary>
	public virtual int getItemGroup(int group)
	{
		int result = 0;
		if (group == 1)
		{
			result = UnityEngine.Random.Range(this.N_lemon, this.N_jong + 1);
		}
		else
		{
			if (group == 2)
			{
				result = UnityEngine.Random.Range(this.N_seven, this.N_target + 1);
			}
			else
			{
				if (group == 3)
				{
					result = UnityEngine.Random.Range(this.N_1bar, this.N_3bar + 1);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Builds an entry whose itemRandom holds four alternative four-cell rows. fillReel picks one
	/// of them by index pick*4. Random fillers are drawn once, here, so an entry offers the same
	/// four rows until it is rebuilt.
	/// </summary>
	public virtual jackPotInfo makeJackPotClass(string code, int duplicate, int isbonus, int bonusbadang, int repeat, int itemid, int itemCt, string title, int position, int symbol1, int symbol2, int symbol3, int symbol4)
	{
		int[] array = new int[16];
		jackPotInfo jackPotInfo = new jackPotInfo();
		jackPotInfo.code = code;
		jackPotInfo.duplicate = duplicate;
		jackPotInfo.isbonus = isbonus;
		jackPotInfo.bonusbadang = bonusbadang;
		jackPotInfo.itemId = itemid;
		jackPotInfo.itemCt = itemCt;
		jackPotInfo.repeat = repeat;
		jackPotInfo.title = title;
		jackPotInfo.position = position;
		// Pattern entries repeat their four fixed symbols in all four rows, so the row pick makes
		// no difference for them.
		if (position > 0)
		{
			array[0] = symbol1;
			array[1] = symbol2;
			array[2] = symbol3;
			array[3] = symbol4;
			array[4] = symbol1;
			array[5] = symbol2;
			array[6] = symbol3;
			array[7] = symbol4;
			array[8] = symbol1;
			array[9] = symbol2;
			array[10] = symbol3;
			array[11] = symbol4;
			array[12] = symbol1;
			array[13] = symbol2;
			array[14] = symbol3;
			array[15] = symbol4;
		}
		else
		{
			// Four of a kind fills every cell with itemid. The exception is the mixed-bar entry,
			// which uses fixed arrangements of the three bar ids.
			if (itemCt == 4)
			{
				if (itemid == this.N_Jobbar)
				{
					array[0] = this.N_1bar;
					array[1] = this.N_3bar;
					array[2] = this.N_1bar;
					array[3] = this.N_2bar;
					array[4] = this.N_2bar;
					array[5] = this.N_1bar;
					array[6] = this.N_3bar;
					array[7] = this.N_2bar;
					array[8] = this.N_1bar;
					array[9] = this.N_3bar;
					array[10] = this.N_1bar;
					array[11] = this.N_2bar;
					array[12] = this.N_1bar;
					array[13] = this.N_2bar;
					array[14] = this.N_2bar;
					array[15] = this.N_3bar;
				}
				else
				{
					array[0] = itemid;
					array[1] = itemid;
					array[2] = itemid;
					array[3] = itemid;
					array[4] = itemid;
					array[5] = itemid;
					array[6] = itemid;
					array[7] = itemid;
					array[8] = itemid;
					array[9] = itemid;
					array[10] = itemid;
					array[11] = itemid;
					array[12] = itemid;
					array[13] = itemid;
					array[14] = itemid;
					array[15] = itemid;
				}
			}
			else
			{
				// Each row holds itemid exactly twice. Fillers come from a group that never
				// contains itemid, so a two-match cannot grow to three: group 1 (1–3) cannot hold
				// seven, star, target or cherry, and group 3 (7–9) cannot hold cherry.
				if (itemCt == 2)
				{
					if (itemid == this.N_seven || itemid == this.N_star || itemid == this.N_target)
					{
						array[0] = itemid;
						array[1] = itemid;
						array[2] = this.getItemGroup(1);
						array[3] = this.getItemGroup(1);
						array[4] = itemid;
						array[5] = this.getItemGroup(1);
						array[6] = itemid;
						array[7] = this.getItemGroup(1);
						array[8] = this.getItemGroup(1);
						array[9] = this.getItemGroup(3);
						array[10] = itemid;
						array[11] = itemid;
						array[12] = itemid;
						array[13] = this.getItemGroup(1);
						array[14] = itemid;
						array[15] = this.getItemGroup(3);
					}
					else
					{
						array[0] = itemid;
						array[1] = itemid;
						array[2] = this.getItemGroup(3);
						array[3] = this.getItemGroup(1);
						array[4] = itemid;
						array[5] = itemid;
						array[6] = this.getItemGroup(3);
						array[7] = this.getItemGroup(1);
						array[8] = this.getItemGroup(3);
						array[9] = this.getItemGroup(1);
						array[10] = itemid;
						array[11] = itemid;
						array[12] = this.getItemGroup(3);
						array[13] = this.getItemGroup(1);
						array[14] = itemid;
						array[15] = itemid;
					}
				}
				else
				{
					// Each row holds itemid three times plus one filler. The filler group is
					// chosen so it never matches itemid: group 1 for the seven, star, target and
					// bar ids, and group 3 for the fruits, because group 1 itself contains lemon,
					// watermelon and jong.
					if (itemCt == 3)
					{
						if (itemid == this.N_seven || itemid == this.N_star || itemid == this.N_target)
						{
							array[0] = this.getItemGroup(1);
							array[1] = itemid;
							array[2] = itemid;
							array[3] = itemid;
							array[4] = itemid;
							array[5] = this.getItemGroup(1);
							array[6] = itemid;
							array[7] = itemid;
							array[8] = itemid;
							array[9] = itemid;
							array[10] = this.getItemGroup(1);
							array[11] = itemid;
							array[12] = itemid;
							array[13] = itemid;
							array[14] = itemid;
							array[15] = this.getItemGroup(1);
						}
						else
						{
							if (itemid == this.N_Jobbar)
							{
								array[0] = this.N_1bar;
								array[1] = this.N_3bar;
								array[2] = this.N_1bar;
								array[3] = this.getItemGroup(1);
								array[4] = this.N_2bar;
								array[5] = this.N_1bar;
								array[6] = this.N_3bar;
								array[7] = this.getItemGroup(1);
								array[8] = this.getItemGroup(1);
								array[9] = this.N_1bar;
								array[10] = this.N_1bar;
								array[11] = this.N_2bar;
								array[12] = this.getItemGroup(1);
								array[13] = this.N_2bar;
								array[14] = this.N_2bar;
								array[15] = this.N_3bar;
							}
							else
							{
								if (itemid == this.N_1bar || itemid == this.N_2bar || itemid == this.N_3bar)
								{
									array[0] = itemid;
									array[1] = itemid;
									array[2] = itemid;
									array[3] = this.getItemGroup(1);
									array[4] = itemid;
									array[5] = itemid;
									array[6] = itemid;
									array[7] = this.getItemGroup(1);
									array[8] = this.getItemGroup(1);
									array[9] = itemid;
									array[10] = itemid;
									array[11] = itemid;
									array[12] = this.getItemGroup(1);
									array[13] = itemid;
									array[14] = itemid;
									array[15] = itemid;
								}
								else
								{
									array[0] = itemid;
									array[1] = itemid;
									array[2] = itemid;
									array[3] = this.getItemGroup(3);
									array[4] = itemid;
									array[5] = itemid;
									array[6] = itemid;
									array[7] = this.getItemGroup(3);
									array[8] = this.getItemGroup(3);
									array[9] = itemid;
									array[10] = itemid;
									array[11] = itemid;
									array[12] = this.getItemGroup(3);
									array[13] = itemid;
									array[14] = itemid;
									array[15] = itemid;
								}
							}
						}
					}
					else
					{
						// One cherry per row, at cells 0, 0, 3 and 3 of the four rows. The fillers
						// come from groups 1 and 2, which never produce 0. An itemCt outside 1–4
						// leaves all sixteen cells at 0, which is cherry.
						if (itemCt == 1)
						{
							array[0] = itemid;
							array[1] = this.getItemGroup(2);
							array[2] = this.getItemGroup(1);
							array[3] = this.getItemGroup(1);
							array[4] = itemid;
							array[5] = this.getItemGroup(1);
							array[6] = this.getItemGroup(2);
							array[7] = this.getItemGroup(1);
							array[8] = this.getItemGroup(1);
							array[9] = this.getItemGroup(2);
							array[10] = this.getItemGroup(1);
							array[11] = itemid;
							array[12] = this.getItemGroup(1);
							array[13] = this.getItemGroup(2);
							array[14] = this.getItemGroup(1);
							array[15] = itemid;
						}
					}
				}
			}
		}
		jackPotInfo.itemRandom = array;
		return jackPotInfo;
	}

	/// <summary>
	/// Sets the stake that getMoney, getSevenMoney and set37startMoney multiply by.
	/// </summary>
	public virtual void setBet(int bet)
	{
		((TextMesh)this.betSprite.GetComponent(typeof(TextMesh))).text = bet.ToString("n0");
		this.oneBetMoney = bet;
	}

	/// <summary>
	/// Clamps the shown value to the range 0..fevMaxCt. With fevMaxCt 6, an input of -2 shows "0"
	/// and an input of 9 shows "6".
	/// </summary>
	public virtual void setFev(int fev)
	{
		if (fev < 0)
		{
			((TextMesh)this.fevSprite.GetComponent(typeof(TextMesh))).text = "0";
		}
		else
		{
			if (fev > this.fevMaxCt)
			{
				((TextMesh)this.fevSprite.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(string.Empty, this.fevMaxCt);
			}
			else
			{
				((TextMesh)this.fevSprite.GetComponent(typeof(TextMesh))).text = fev.ToString("n0");
			}
		}
	}

	/// <summary>
	/// Picks a sound number from a winning code. Seven mode compares the whole code. Other modes
	/// test characters 1 to 3 in a fixed priority and return at the first group that matches, with
	/// 4 as the default.
	/// </summary>
	public virtual int getWinnerSound(string code)
	{
		string item1 = null;
		string item2 = null;
		string item3 = null;
		int result = 0;
		if (this.gameMode == (int)GameMode.sevenMode)
		{
			if (code == "A" || code == "B" || code == "C")
			{
				result = 8;
			}
			else
			{
				if (code == "9" || code == "8" || code == "7")
				{
					result = 6;
				}
				else
				{
					if (code == "6" || code == "5" || code == "4")
					{
						result = 6;
					}
					else
					{
						if (code == "3" || code == "2")
						{
							result = 6;
						}
						else
						{
							if (code == "1")
							{
								result = 5;
							}
						}
					}
				}
			}
		}
		else
		{
			// Needs at least four characters, otherwise Substring throws
			// ArgumentOutOfRangeException.
			item1 = code.Substring(1, 1);
			item2 = code.Substring(2, 1);
			item3 = code.Substring(3, 1);
			// The cherry-3 and cherry-4 codes outrank everything. For example, "2C00" passes every
			// earlier test and stops at the "C, F, I" group with 3.
			if (item1 == "3" || item2 == "3" || item3 == "3")
			{
				result = 4;
			}
			else
			{
				if (item1 == "4" || item2 == "4" || item3 == "4")
				{
					result = 5;
				}
				else
				{
					if (item1 == "S" || item2 == "S" || item3 == "S")
					{
						result = 8;
					}
					else
					{
						if (item1 == "L" || item1 == "N" || item1 == "P")
						{
							result = 6;
						}
						else
						{
							if (item2 == "L" || item2 == "N" || item2 == "P")
							{
								result = 6;
							}
							else
							{
								if (item3 == "L" || item3 == "N" || item3 == "P")
								{
									result = 6;
								}
								else
								{
									if (item1 == "K" || item1 == "M" || item1 == "O")
									{
										result = 5;
									}
									else
									{
										if (item2 == "K" || item2 == "M" || item2 == "O")
										{
											result = 5;
										}
										else
										{
											if (item3 == "K" || item3 == "M" || item3 == "O")
											{
												result = 5;
											}
											else
											{
												if (item1 == "D" || item1 == "G" || item1 == "J")
												{
													result = 4;
												}
												else
												{
													if (item2 == "D" || item2 == "G" || item2 == "J")
													{
														result = 4;
													}
													else
													{
														if (item3 == "D" || item3 == "G" || item3 == "J")
														{
															result = 4;
														}
														else
														{
															if (item1 == "C" || item1 == "F" || item1 == "I")
															{
																result = 3;
															}
															else
															{
																if (item2 == "C" || item2 == "F" || item2 == "I")
																{
																	result = 3;
																}
																else
																{
																	if (item3 == "C" || item3 == "F" || item3 == "I")
																	{
																		result = 3;
																	}
																	else
																	{
																		if (item1 == "ⅴ" || item1 == "Ⅱ" || item1 == "Ⅲ" || item1 == "Ⅳ")
																		{
																			result = 6;
																		}
																		else
																		{
																			if (item2 == "ⅴ" || item2 == "Ⅱ" || item2 == "Ⅲ" || item2 == "Ⅳ")
																			{
																				result = 6;
																			}
																			else
																			{
																				if (item3 == "ⅴ" || item3 == "Ⅱ" || item3 == "Ⅲ" || item3 == "Ⅳ")
																				{
																					result = 6;
																				}
																				else
																				{
																					if (item1 == "Ⅴ" || item1 == "Ⅵ" || item1 == "Ⅶ" || item1 == "Ⅷ" || item1 == "Ⅸ" || item1 == "Ⅹ")
																					{
																						result = 5;
																					}
																					else
																					{
																						if (item2 == "Ⅴ" || item2 == "Ⅵ" || item2 == "Ⅶ" || item2 == "Ⅷ" || item2 == "Ⅸ" || item2 == "Ⅹ")
																						{
																							result = 5;
																						}
																						else
																						{
																							if (item3 == "Ⅴ" || item3 == "Ⅵ" || item3 == "Ⅶ" || item3 == "Ⅷ" || item3 == "Ⅸ" || item3 == "Ⅹ")
																							{
																								result = 5;
																							}
																							else
																							{
																								result = 4;
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// 200 tells Update to count the coins back up at 3000 per second.
	/// </summary>
	public virtual void OneSpin_coin(int amount)
	{
		this.coins -= amount;
		this.incrementMuliplier = 200;
	}

	public virtual void OneSpin_gift(int amount)
	{
		this.gifts -= amount;
		this.incrementMuliplier = 200;
	}

	/// <summary>
	/// The speed is multiplied by 10 to give units per second, so a speed of 50 counts at 500 per
	/// second. A speed of 20 produces the 200 marker and is therefore raised to 3000. Passing
	/// increment false snaps the display to the new total.
	/// </summary>
	public virtual void AddCoins(int amount, bool increment, int speed)
	{
		this.coins += amount;
		this.incrementMuliplier = speed * 10;
		PlayerPrefs.SetFloat("Coins", this.coins);
		if (!increment)
		{
			this.fluxCoins = this.coins;
		}
		this.UpdateUserInfo();
	}

	/// <summary>
	/// Each call adds another AudioSource component to this GameObject. Callers keep the result in
	/// specialAudio and reuse it.
	/// </summary>
	public virtual AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol)
	{
		AudioSource audioSource = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
		audioSource.clip = clip;
		audioSource.loop = loop;
		audioSource.playOnAwake = playAwake;
		audioSource.volume = vol;
		return audioSource;
	}

	/// <summary>
	/// The fluxCoins/fluxGifts pair is the displayed value that chases the real coins/gifts each
	/// frame. The saved "Coins" is the real total, so a quit mid-animation loses nothing.
	/// </summary>
	public virtual void Update()
	{
		// Rising coins move at incrementMuliplier per second and falling coins at a fixed 1500 per
		// second. For example, 3000 with deltaTime 0.02 moves 60 per frame.
		if (this.fluxCoins < this.coins)
		{
			if (this.incrementMuliplier == 200)
			{
				this.incrementMuliplier = 3000;
			}
			// The int cast truncates. A step smaller than 1 per frame therefore leaves the
			// displayed value where it is.
			this.fluxCoins = (int)Mathf.MoveTowards(this.fluxCoins, this.coins, this.incrementMuliplier * Time.deltaTime);
			this.Credit_Value.text = this.fluxCoins.ToString("n0");
			PlayerPrefs.SetFloat("Coins", this.coins);
		}
		else
		{
			if (this.fluxCoins > this.coins)
			{
				this.fluxCoins = (int)Mathf.MoveTowards(this.fluxCoins, this.coins, 1500 * Time.deltaTime);
				this.Credit_Value.text = this.fluxCoins.ToString("n0");
				PlayerPrefs.SetFloat("Coins", this.coins);
			}
		}
		// giftMoveYN must be true, so the count-up pauses whenever AddGiftsDelay is running.
		if (this.fluxGifts < this.gifts && this.giftMoveYN)
		{
			if (this.isfirst_giftMove)
			{
				// The coroutine runs on the spot up to its first yield, so giftMoveCt drops once
				// per frame. The count-up starts only after FirstStop clears isfirst_giftMove.
				this.StartCoroutine_Auto(this.FirstStop());
			}
			else
			{
				// The remaining difference picks the speed and the pause threshold. Differences
				// above 10,000,000 keep whatever speed was last set.
				int num = this.gifts - this.fluxGifts;
				if (num > 0 && num <= 1000)
				{
					this.incrementMuliplier = 100;
					this.termGifts = 10;
				}
				else
				{
					if (num > 1000 && num <= 10000)
					{
						this.incrementMuliplier = 250;
						this.termGifts = 50;
						// For example, a difference of 5030 leaves 30 modulo 1000, which is within
						// 50, so AddGiftsDelay jumps 30 and pauses with 5000 left.
						if (num % 1000 >= 0 && num % 1000 <= this.termGifts)
						{
							this.StartCoroutine_Auto(this.AddGiftsDelay(num % 1000, this.termGifts));
						}
					}
					else
					{
						if (num > 10000 && num <= 100000)
						{
							this.incrementMuliplier = 800;
							this.termGifts = 200;
							if (num % 10000 >= 0 && num % 10000 <= this.termGifts)
							{
								this.StartCoroutine_Auto(this.AddGiftsDelay(num % 10000, this.termGifts));
							}
						}
						else
						{
							if (num > 100000 && num <= 10000000)
							{
								this.incrementMuliplier = 3000;
								this.termGifts = 1000;
								if (num % 100000 >= 0 && num % 100000 <= this.termGifts)
								{
									this.StartCoroutine_Auto(this.AddGiftsDelay(num % 100000, this.termGifts));
								}
							}
						}
					}
				}
				// Checked again because a coroutine started just above clears giftMoveYN right
				// away. The pause then begins without first taking a step in this frame.
				if (this.giftMoveYN)
				{
					// The 3.5 factor scales the band speed. For example, 250 × 0.02 × 3.5 = 17.5,
					// which truncates to 17 gifts per frame.
					this.fluxGifts = (int)Mathf.MoveTowards(this.fluxGifts, this.gifts, (this.incrementMuliplier * Time.deltaTime) * 3.5f);
					this.Gift_Value.text = this.fluxGifts.ToString("n0");
					((TextMesh)this.Win_Value.GetComponent(typeof(TextMesh))).text = (this.gifts - this.fluxGifts).ToString("n0");
				}
			}
		}
		else
		{
			if (this.fluxGifts > this.gifts)
			{
				// The displayed gifts are never counted down. They snap straight to the real
				// value.
				this.fluxGifts = this.gifts;
				this.Gift_Value.text = this.fluxGifts.ToString("n0");
			}
			else
			{
				if (this.fluxGifts == this.gifts)
				{
					// Count-up finished: the win banner is hidden, the flag is restored, and the
					// looping sound is removed so the next gift win can create it again.
					this.Win.SetActive(false);
					this.isMinusMoney = true;
					if (this.specialAudio && this.specialAudio.isPlaying)
					{
						this.specialAudio.Stop();
						UnityEngine.Object.Destroy(this.specialAudio);
						this.specialAudio = null;
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs once per Update frame during the opening pause. The 0.1 second wait only ends this
	/// coroutine instance and does not delay the countdown.
	/// </summary>
	public virtual IEnumerator FirstStop()
	{
		int count = this.giftMoveCt;
		this.giftMoveCt = count - 1;
		// AddGifts sets giftMoveCt to 70. Calls that see 70 down to 0 only wait, and the 72nd
		// frame ends the pause and starts the looping clip.
		if (count < 0)
		{
			this.isfirst_giftMove = false;
			if (this.specialAudio)
			{
				this.specialAudio.Stop();
			}
			if (this.audioInfo[1].audioClip)
			{
				if (!this.specialAudio)
				{
					this.specialAudio = this.AddAudio(this.audioInfo[1].audioClip, true, true, 1f);
				}
				this.specialAudio.Play();
			}
		}
		else
		{
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Jumps the display by modValue so the remaining difference becomes a round number. It then
	/// holds for half a second and restarts the loop sound before the count-up resumes.
	/// </summary>
	public virtual IEnumerator AddGiftsDelay(int modValue, int termGifts)
	{
		this.giftMoveYN = false;
		if (this.specialAudio && this.specialAudio.isPlaying)
		{
			this.specialAudio.Stop();
		}
		this.fluxGifts = this.fluxGifts + modValue;
		this.Gift_Value.text = this.fluxGifts.ToString("n0");
		((TextMesh)this.Win_Value.GetComponent(typeof(TextMesh))).text = (this.gifts - this.fluxGifts).ToString("n0");
		int i = 0;
		// Five waits of 0.1 seconds each, about half a second in total, while Update leaves gifts
		// alone.
		while (i < 5)
		{
			yield return new UnityEngine.WaitForSeconds(0.1f);
			i++;
		}
		if (this.audioInfo[1].audioClip)
		{
			if (this.specialAudio)
			{
				this.specialAudio.Stop();
			}
			if (!this.specialAudio)
			{
				this.specialAudio = this.AddAudio(this.audioInfo[1].audioClip, true, true, 1f);
			}
			this.specialAudio.Play();
		}
		// The extra 1 moves the difference off the round number. From 5000 it becomes 4999, whose
		// remainder 999 does not trigger another pause; a remainder of 0 would trigger one again
		// at once.
		if (this.gifts > 0)
		{
			this.fluxGifts = this.fluxGifts + 1;
		}
		this.giftMoveYN = true;
		yield break;
	}

	/// <summary>
	/// Restarts the 70-frame opening pause and shows the amount in the win banner. The totals are
	/// saved right away, so the real values are stored even before the animation ends.
	/// </summary>
	public virtual void AddGifts(int amount, bool increment, int speed)
	{
		this.isfirst_giftMove = true;
		this.giftMoveCt = 70;
		this.isMinusMoney = false;
		this.gifts += amount;
		this.outGift += amount;
		PlayerPrefs.SetFloat("Gifts", this.gifts);
		PlayerPrefs.SetFloat("Out_gift", (float)this.outGift);
		this.Win.SetActive(true);
		((TextMesh)this.Win_Value.GetComponent(typeof(TextMesh))).text = amount.ToString("n0");
		if (!increment)
		{
			this.fluxGifts = this.gifts;
		}
		this.UpdateUserInfo();
	}

	/// <summary>
	/// The display shows fevMaxCt minus the count before this amount is added. With fevMaxCt 6 and
	/// a count of 2 it shows 4, and the count then becomes 2 plus amount.
	/// </summary>
	public virtual void AddBonusSpin(int amount)
	{
		this.setFev(this.fevMaxCt - this.eventSeqn[0]);
		this.eventSeqn[0] = this.eventSeqn[0] + amount;
	}

	/// <summary>
	/// Once the bonus count reaches fevMaxCt, the counter display reads "0".
	/// </summary>
	public virtual void AddSpin(int amount)
	{
		this.spin_count += amount;
		PlayerPrefs.SetFloat("Spin_Count", this.spin_count);
		if (this.eventSeqn[0] >= this.fevMaxCt)
		{
			((TextMesh)this.fevSprite.GetComponent(typeof(TextMesh))).text = "0";
		}
	}

	public virtual void AllUpdate()
	{
		this.fluxCoins = this.coins;
		this.fluxGifts = this.gifts;
		this.UpdateUserInfo();
	}

	/// <summary>
	/// Only the displayed gifts count here. For example, fluxGifts 12,300 adds 12,300 % 5000 =
	/// 2,300 to pigMoney before both gift values are zeroed.
	/// </summary>
	public virtual void Clear()
	{
		PlayerPrefs.SetFloat("Gifts", 0f);
		this.pigMoney = this.pigMoney + this.fluxGifts % 5000;
		PlayerPrefs.SetFloat("pigMoney", this.pigMoney);
		this.fluxGifts = this.gifts = 0;
		this.UpdateUserInfo();
	}

	public virtual void UpdateUserInfo()
	{
		this.Credit_Value.text = this.fluxCoins.ToString("n0");
		this.Gift_Value.text = this.fluxGifts.ToString("n0");
	}

	/// <summary>
	/// Resets only slot 0 and the five event slots, and saves only the bigchance values. The new
	/// spin_count of 0 is not saved here.
	/// </summary>
	public virtual void initSpin()
	{
		this.spin_count = 0;
		this.eventSeqn[0] = 0;
		this.eventSeqn[2] = 0;
		this.eventSeqn[3] = 0;
		this.eventSeqn[5] = 0;
		this.eventSeqn[8] = 0;
		this.eventSeqn[9] = 0;
		this.bigchance[2] = 0;
		this.bigchance[3] = 0;
		this.bigchance[5] = 0;
		this.bigchance[8] = 0;
		this.bigchance[9] = 0;
		PlayerPrefs.SetFloat("bigchance_2", this.bigchance[2]);
		PlayerPrefs.SetFloat("bigchance_3", this.bigchance[3]);
		PlayerPrefs.SetFloat("bigchance_5", this.bigchance[5]);
		PlayerPrefs.SetFloat("bigchance_8", this.bigchance[8]);
		PlayerPrefs.SetFloat("bigchance_9", this.bigchance[9]);
	}

	/// <summary>
	/// Seven-mode payout is oneBetMoney × 25 × a factor: 100 for "A", 60 for "B", 20 for "C",
	/// otherwise the parsed number. With a bet of 200, "B" gives 300,000 and "7" gives 35,000.
	/// </summary>
	public virtual int getSevenMoney(string cd)
	{
		int result;
		if (cd == "A")
		{
			result = this.oneBetMoney * 25 * 100;
		}
		else
		{
			if (cd == "B")
			{
				result = this.oneBetMoney * 25 * 60;
			}
			else
			{
				if (cd == "C")
				{
					result = this.oneBetMoney * 25 * 20;
				}
				else
				{
					if (cd == string.Empty)
					{
						result = 0;
					}
					else
					{
						result = this.oneBetMoney * 25 * UnityBuiltins.parseInt(cd);
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Each slot shows how many hits remain until that event fires. For example, MaxBigChance[8] =
	/// 3 with bigchance[8] = 4 gives 4 % 3 = 1 and shows 2.
	/// </summary>
	public virtual void upDateEventText()
	{
		int[] array = new int[5];
		int num;
		if (this.gameMode == (int)GameMode.sevenMode || this.gameMode == (int)GameMode.barMode)
		{
			num = this.getCurrentReelEventSeqn();
			array[0] = this.bigchance[2] % this.MaxBigChance[2];
			// In seven and bar modes, the event due on the current spin shows hits so far instead
			// of hits remaining.
			if (num != 2)
			{
				array[0] = this.MaxBigChance[2] - array[0];
			}
			array[1] = this.bigchance[3] % this.MaxBigChance[3];
			if (num != 3)
			{
				array[1] = this.MaxBigChance[3] - array[1];
			}
			array[2] = this.bigchance[5] % this.MaxBigChance[5];
			if (num != 5)
			{
				array[2] = this.MaxBigChance[5] - array[2];
			}
			array[3] = this.bigchance[8] % this.MaxBigChance[8];
			if (num != 8)
			{
				array[3] = this.MaxBigChance[8] - array[3];
			}
			array[4] = this.bigchance[9] % this.MaxBigChance[9];
			if (num != 9)
			{
				array[4] = this.MaxBigChance[9] - array[4];
			}
		}
		else
		{
			array[0] = this.bigchance[2] % this.MaxBigChance[2];
			array[0] = this.MaxBigChance[2] - array[0];
			array[1] = this.bigchance[3] % this.MaxBigChance[3];
			array[1] = this.MaxBigChance[3] - array[1];
			array[2] = this.bigchance[5] % this.MaxBigChance[5];
			array[2] = this.MaxBigChance[5] - array[2];
			array[3] = this.bigchance[8] % this.MaxBigChance[8];
			array[3] = this.MaxBigChance[8] - array[3];
			array[4] = this.bigchance[9] % this.MaxBigChance[9];
			array[4] = this.MaxBigChance[9] - array[4];
		}
		this.Value1.text = array[3].ToString("n0");
		this.Value2.text = array[4].ToString("n0");
		this.Value3.text = array[0].ToString("n0");
		this.Value4.text = array[1].ToString("n0");
		this.Value5.text = array[2].ToString("n0");
	}

	/// <summary>
	/// Returns the event index for a single entry code, or -1 if the code has no bonus entry.
	/// </summary>
	public virtual int getOneEventSeqn(string one)
	{
		int num = 0;
		jackPotInfo jackPotInfo = null;
		for (num = 0; num < this.jackPotInfoLists.Length; num++)
		{
			jackPotInfo = this.jackPotInfoLists[num];
			if (one == jackPotInfo.code)
			{
				if (jackPotInfo.isbonus == 1 || jackPotInfo.isbonus == 2)
				{
					return jackPotInfo.bonusbadang;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Tests all three item characters against each entry in table order, so the earliest matching
	/// table entry wins. For example, "2C00" finds "C" (isbonus 1) and returns 2. An empty code
	/// returns -1.
	/// </summary>
	public virtual int getEventSeqn(string cd)
	{
		string item1 = null;
		string item2 = null;
		string item3 = null;
		jackPotInfo jackPotInfo = null;
		int num;
		if (cd != string.Empty)
		{
			item1 = cd.Substring(1, 1);
			item2 = cd.Substring(2, 1);
			item3 = cd.Substring(3, 1);
			num = 0;
			while (num < this.jackPotInfoLists.Length)
			{
				jackPotInfo = this.jackPotInfoLists[num];
				if (item1 == jackPotInfo.code)
				{
					if (jackPotInfo.isbonus == 1 || jackPotInfo.isbonus == 2)
					{
						return jackPotInfo.bonusbadang;
					}
				}
				if (item2 == jackPotInfo.code)
				{
					if (jackPotInfo.isbonus == 1 || jackPotInfo.isbonus == 2)
					{
						return jackPotInfo.bonusbadang;
					}
				}
				if (item3 == jackPotInfo.code)
				{
					if (jackPotInfo.isbonus == 1 || jackPotInfo.isbonus == 2)
					{
						return jackPotInfo.bonusbadang;
					}
				}
				num++;
			}
		}
		return -1;
	}

	/// <summary>
	/// Matches only isbonus 1 entries, so the possible results are 2, 3, 5 or -1.
	/// </summary>
	public virtual int isBarModeJackpot(string cd)
	{
		int num = 0;
		jackPotInfo jackPotInfo = null;
		string item1 = null;
		string item2 = null;
		string item3 = null;
		if (cd != string.Empty)
		{
			item1 = cd.Substring(1, 1);
			item2 = cd.Substring(2, 1);
			item3 = cd.Substring(3, 1);
			num = 0;
			while (num < this.jackPotInfoLists.Length)
			{
				jackPotInfo = this.jackPotInfoLists[num];
				if (item1 == jackPotInfo.code && jackPotInfo.isbonus == 1)
				{
					return jackPotInfo.bonusbadang;
				}
				if (item2 == jackPotInfo.code && jackPotInfo.isbonus == 1)
				{
					return jackPotInfo.bonusbadang;
				}
				if (item3 == jackPotInfo.code && jackPotInfo.isbonus == 1)
				{
					return jackPotInfo.bonusbadang;
				}
				num++;
			}
		}
		return -1;
	}

	/// <summary>
	/// Matches only isbonus 2 entries, so the possible results are 8, 9 or -1.
	/// </summary>
	public virtual int isSevenModeJackpot(string cd)
	{
		int num = 0;
		jackPotInfo jackPotInfo = null;
		string item1 = null;
		string item2 = null;
		string item3 = null;
		if (cd != string.Empty)
		{
			item1 = cd.Substring(1, 1);
			item2 = cd.Substring(2, 1);
			item3 = cd.Substring(3, 1);
			num = 0;
			while (num < this.jackPotInfoLists.Length)
			{
				jackPotInfo = this.jackPotInfoLists[num];
				if (item1 == jackPotInfo.code && jackPotInfo.isbonus == 2)
				{
					return jackPotInfo.bonusbadang;
				}
				if (item2 == jackPotInfo.code && jackPotInfo.isbonus == 2)
				{
					return jackPotInfo.bonusbadang;
				}
				if (item3 == jackPotInfo.code && jackPotInfo.isbonus == 2)
				{
					return jackPotInfo.bonusbadang;
				}
				num++;
			}
		}
		return -1;
	}

	/// <summary>
	/// Returns the event index of the code scheduled for the current spin, or -1 when no code is
	/// scheduled or the code has no bonus item.
	/// </summary>
	public virtual int getCurrentReelEventSeqn()
	{
		int result = -1;
		string one = null;
		if (this.static_Hashmap.ContainsKey(RuntimeServices.op_Addition(string.Empty, this.spin_count)))
		{
			object obj = this.static_Hashmap[RuntimeServices.op_Addition(string.Empty, this.spin_count)];
			if (!(obj is string))
			{
				obj = RuntimeServices.Coerce(obj, typeof(string));
			}
			one = (string)obj;
			result = this.getEventSeqn(one);
		}
		return result;
	}

	/// <summary>
	/// Only general mode increments the hit count here; other modes just test it. For example, with
	/// MaxBigChance[8] = 3, the third hit gives 3 % 3 = 0 and returns 8, and the first two return
	/// -1.
	/// </summary>
	public virtual int getCurrentReelSevenModeCheck()
	{
		int result = -1;
		int num = -1;
		string cd = null;
		if (this.static_Hashmap.ContainsKey(RuntimeServices.op_Addition(string.Empty, this.spin_count)))
		{
			object obj = this.static_Hashmap[RuntimeServices.op_Addition(string.Empty, this.spin_count)];
			if (!(obj is string))
			{
				obj = RuntimeServices.Coerce(obj, typeof(string));
			}
			cd = (string)obj;
			num = this.isSevenModeJackpot(cd);
			if (num > -1)
			{
				if (this.gameMode == (int)GameMode.generalMode)
				{
					this.bigchance[num] = this.bigchance[num] + 1;
				}
				if (this.bigchance[num] > 0 && this.bigchance[num] % this.MaxBigChance[num] == 0)
				{
					result = num;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Same cycle test as the seven-mode check, but it uses isBarModeJackpot, so only indices 2, 3
	/// and 5 can fire.
	/// </summary>
	public virtual int getCurrentReelBarModeCheck()
	{
		int result = -1;
		int num = -1;
		string cd = null;
		if (this.static_Hashmap.ContainsKey(RuntimeServices.op_Addition(string.Empty, this.spin_count)))
		{
			object obj = this.static_Hashmap[RuntimeServices.op_Addition(string.Empty, this.spin_count)];
			if (!(obj is string))
			{
				obj = RuntimeServices.Coerce(obj, typeof(string));
			}
			cd = (string)obj;
			num = this.isBarModeJackpot(cd);
			if (num > -1)
			{
				if (this.gameMode == (int)GameMode.generalMode)
				{
					this.bigchance[num] = this.bigchance[num] + 1;
				}
				if (this.bigchance[num] > 0 && this.bigchance[num] % this.MaxBigChance[num] == 0)
				{
					result = num;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// True only for codes of position 3 entries. "0" counts as free, so setMixing may always swap
	/// into an empty slot.
	/// </summary>
	public virtual bool isCodeOut(string code)
	{
		int num;
		jackPotInfo jackPotInfo = null;
		bool result;
		if (code == "0")
		{
			result = false;
		}
		else
		{
			for (num = 0; num < this.jackPotInfoLists.Length; num++)
			{
				jackPotInfo = this.jackPotInfoLists[num];
				if (jackPotInfo.code == code && jackPotInfo.position == 3)
				{
					return true;
				}
			}
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Shuffles the three items of a code while keeping the multiplier first. Codes of two or three
	/// characters are padded with "0". Position 2 codes are then moved into the middle slot and
	/// position 3 codes moved out of it.
	/// </summary>
	public virtual string setMixing(string cd)
	{
		string item1 = null;
		string item2 = null;
		string item3 = null;
		string multiplier = null;
		int order;
		jackPotInfo jackPotInfo = null;
		int num2;
		string[] array = new string[]
		{
			null,
			null,
			null
		};
		multiplier = cd.Substring(0, 1);
		item1 = cd.Substring(1, 1);
		if (cd.Length == 4)
		{
			item2 = cd.Substring(2, 1);
			item3 = cd.Substring(3, 1);
		}
		else
		{
			if (cd.Length == 3)
			{
				item2 = cd.Substring(2, 1);
				item3 = "0";
			}
			else
			{
				if (cd.Length == 2)
				{
					item2 = "0";
					item3 = "0";
				}
			}
		}
		// Picks one of the six orders of the three items with equal chance.
		order = UnityEngine.Random.Range(0, 6);
		if (order == 0)
		{
			array[0] = item1;
			array[1] = item2;
			array[2] = item3;
		}
		else
		{
			if (order == 1)
			{
				array[0] = item1;
				array[1] = item3;
				array[2] = item2;
			}
			else
			{
				if (order == 2)
				{
					array[0] = item2;
					array[1] = item1;
					array[2] = item3;
				}
				else
				{
					if (order == 3)
					{
						array[0] = item2;
						array[1] = item3;
						array[2] = item1;
					}
					else
					{
						if (order == 4)
						{
							array[0] = item3;
							array[1] = item1;
							array[2] = item2;
						}
						else
						{
							if (order == 5)
							{
								array[0] = item3;
								array[1] = item2;
								array[2] = item1;
							}
						}
					}
				}
			}
		}
		string text = string.Empty;
		num2 = 0;
		// If a position 2 code sits in slot 0 (or otherwise slot 2), it is swapped with the middle
		// item.
		while (num2 < this.jackPotInfoLists.Length)
		{
			jackPotInfo = this.jackPotInfoLists[num2];
			if (jackPotInfo.position == 2)
			{
				if (array[0] == jackPotInfo.code)
				{
					text = array[1];
					array[1] = array[0];
					array[0] = text;
				}
				else
				{
					if (array[2] == jackPotInfo.code)
					{
						text = array[1];
						array[1] = array[2];
						array[2] = text;
					}
				}
			}
			num2++;
		}
		num2 = 0;
		// A position 3 code in the middle moves to slot 0 unless slot 0 holds another position 3
		// code, then to slot 2 under the same rule. For example, order 4 of "2ab0" gives [0, a,
		// b], and the "a" entry swaps it to "2a0b".
		while (num2 < this.jackPotInfoLists.Length)
		{
			jackPotInfo = this.jackPotInfoLists[num2];
			if (jackPotInfo.position == 3)
			{
				if (array[1] == jackPotInfo.code)
				{
					if (!this.isCodeOut(array[0]))
					{
						text = array[1];
						array[1] = array[0];
						array[0] = text;
					}
					else
					{
						if (!this.isCodeOut(array[2]))
						{
							text = array[1];
							array[1] = array[2];
							array[2] = text;
						}
					}
				}
			}
			num2++;
		}
		return string.Concat(new string[]
		{
			multiplier,
			array[0],
			array[1],
			array[2]
		});
	}

	/// <summary>
	/// Each "^"-separated entry is "key,value", and the first character of value selects where the
	/// value goes. Every entry needs at least two comma fields, so an empty input fails at
	/// fields[1]. A repeated key makes Hashtable.Add throw.
	/// </summary>
	public virtual void setStaticts(string stat_val)
	{
		string text = stat_val;
		string mixed = null;
		this.isshipbaedang = false;
		string[] entries = text.Split(new string[] { "^" }, StringSplitOptions.None);
		string[] fields = null;
		int num;
		// The maps and event counts are rebuilt from scratch, so each call fully replaces the
		// previous schedule.
		this.static_Hashmap.Clear();
		this.event_Hashmap.Clear();
		this.bigchance[2] = 0;
		this.bigchance[3] = 0;
		this.bigchance[5] = 0;
		this.bigchance[8] = 0;
		this.bigchance[9] = 0;
		for (num = 0; num < entries.Length; num++)
		{
			fields = entries[num].Split(new string[] { "," }, StringSplitOptions.None);
			string kind = fields[1].Substring(0, 1);
			if (kind == "E")
			{
				// The second character of value becomes both the event index in the key and, after
				// setMixing, the code's multiplier. For example, value "E2C00" with key 3 stores
				// "2_3".
				text = fields[1].Substring(1, 1);
				this.event_Hashmap.Add(text + "_" + fields[0], this.setMixing(fields[1].Substring(1)));
			}
			else
			{
				if (kind == "7")
				{
					// Seven-mode entries are filed under event index 8 and "S" entries under 9.
					// These match the bonusbadang values of the "3" and "4" entries, so
					// getReelArray finds them.
					this.event_Hashmap.Add("8_" + fields[0], fields[1].Substring(1));
				}
				else
				{
					if (kind == "S")
					{
						this.event_Hashmap.Add("9_" + fields[0], fields[1].Substring(1));
					}
					else
					{
						if (kind == "A")
						{
							this.isshipbaedang = true;
						}
						mixed = this.setMixing(fields[1]);
						this.static_Hashmap.Add(fields[0], mixed);
						// Spins already played are counted into bigchance, so the event counters
						// stay correct when a schedule is loaded mid-session.
						if (UnityBuiltins.parseInt(fields[0]) < this.spin_count)
						{
							int seqn = this.getEventSeqn(mixed);
							if (seqn > -1)
							{
								this.bigchance[seqn] = this.bigchance[seqn] + 1;
							}
						}
					}
				}
			}
		}
		this.upDateEventText();
		fields = null;
		entries = null;
	}

	/// <summary>
	/// Adds duplicate × oneBetMoney for each item character that matches an entry, then multiplies
	/// by the multiplier. For example, "2C00" with a bet of 200 gives 20 × 200 = 4000, then 8000.
	/// </summary>
	public virtual int getMoney(string cd)
	{
		int money = 0;
		int num = 0;
		jackPotInfo jackPotInfo = null;
		string item1 = cd.Substring(1, 1);
		string item2 = cd.Substring(2, 1);
		string item3 = cd.Substring(3, 1);
		for (num = 0; num < this.jackPotInfoLists.Length; num++)
		{
			jackPotInfo = this.jackPotInfoLists[num];
			if (item1 == jackPotInfo.code)
			{
				money += jackPotInfo.duplicate * this.oneBetMoney;
			}
			if (item2 == jackPotInfo.code)
			{
				money += jackPotInfo.duplicate * this.oneBetMoney;
			}
			if (item3 == jackPotInfo.code)
			{
				money += jackPotInfo.duplicate * this.oneBetMoney;
			}
		}
		money *= this.setNumber(cd.Substring(0, 1));
		return money;
	}

	/// <summary>
	/// Returns the code scheduled for the current spin, or an empty string when none is scheduled.
	/// </summary>
	public virtual string getSpinCode()
	{
		string result = string.Empty;
		if (this.static_Hashmap.ContainsKey(this.spin_count.ToString()))
		{
			object obj = this.static_Hashmap[this.spin_count.ToString()];
			if (!(obj is string))
			{
				obj = RuntimeServices.Coerce(obj, typeof(string));
			}
			result = (string)obj;
		}
		return result;
	}

	/// <summary>
	/// General mode gives 15% to each fruit, then seven 10%, star 8%, target 7%, 1bar 6%, 2bar 5%
	/// and 3bar 4%. Seven mode gives big seven two thirds of the time and blank one third. Bar mode
	/// gives 3/8, 2/8, 1/8 to the bars and 2/8 to blank. Any other mode returns -1.
	/// </summary>
	public virtual int getReelItemRandom()
	{
		int roll = 0;
		int pick = 0;
		int result = -1;
		if (this.gameMode == (int)GameMode.generalMode)
		{
			roll = UnityEngine.Random.Range(0, 100);
			if (roll < 60)
			{
				pick = UnityEngine.Random.Range(0, 4);
				if (pick == 0)
				{
					result = this.N_cherry;
				}
				else if (pick == 1)
				{
					result = this.N_lemon;
				}
				else if (pick == 2)
				{
					result = this.N_watermelon;
				}
				else if (pick == 3)
				{
					result = this.N_jong;
				}
			}
			else if (roll < 70)
			{
				result = this.N_seven;
			}
			else if (roll < 78)
			{
				result = this.N_star;
			}
			else if (roll < 85)
			{
				result = this.N_target;
			}
			else if (roll < 91)
			{
				result = this.N_1bar;
			}
			else if (roll < 96)
			{
				result = this.N_2bar;
			}
			else if (roll <= 99)
			{
				result = this.N_3bar;
			}
		}
		else if (this.gameMode == (int)GameMode.sevenMode)
		{
			roll = UnityEngine.Random.Range(0, 3);
			if (roll == 0 || roll == 1)
			{
				result = this.N_bigseven;
			}
			else
			{
				result = this.N_blank;
			}
		}
		else if (this.gameMode == (int)GameMode.barMode)
		{
			roll = UnityEngine.Random.Range(0, 8);
			if (roll <= 2)
			{
				result = this.N_1bar;
			}
			else if (roll == 3 || roll == 4)
			{
				result = this.N_2bar;
			}
			else if (roll == 5)
			{
				result = this.N_3bar;
			}
			else
			{
				result = this.N_blank;
			}
		}
		return result;
	}

	/// <summary>
	/// Fills cells 2–13 as three rows of four. Slots 0, 1 and 14 stay 0 for getReelArray to set.
	/// </summary>
	public virtual int[] getRandomCard()
	{
		int[] array = new int[15];
		int start = 2;
		int roll;
		int pattern;
		if (this.gameMode == (int)GameMode.generalMode)
		{
			// Range(0, 95) yields 0–94. The first band covers 11 rolls, the next six 10 each,
			// 71–85 covers 15, 86–90 covers 5, and the last band only 91–94.
			roll = UnityEngine.Random.Range(0, 95);
			if (roll <= 10)
			{
				array[start] = this.getItemGroup(1);
				array[start + 1] = this.getItemGroup(2);
				array[start + 2] = this.getItemGroup(1);
				array[start + 3] = this.getItemGroup(3);
				if (UnityEngine.Random.Range(0, 2) == 1)
				{
					array[start + 4] = this.getItemGroup(1);
					array[start + 5] = this.getItemGroup(1);
					array[start + 6] = this.N_cherry;
					array[start + 7] = this.getItemGroup(1);
				}
				else
				{
					array[start + 4] = this.getItemGroup(1);
					array[start + 5] = this.N_cherry;
					array[start + 6] = this.getItemGroup(1);
					array[start + 7] = this.getItemGroup(1);
				}
				array[start + 8] = this.getItemGroup(1);
				array[start + 9] = this.getItemGroup(1);
				array[start + 10] = this.getItemGroup(2);
				array[start + 11] = this.getItemGroup(1);
				// Rerolls the second row's first cell if all three rows share the same first
				// symbol.
				this.breakFirstColumn(array, start);
			}
			else if (roll <= 20)
			{
				array[start] = this.getItemGroup(1);
				array[start + 1] = this.N_cherry;
				array[start + 2] = this.getItemGroup(1);
				array[start + 3] = this.getItemGroup(3);
				array[start + 4] = this.getItemGroup(2);
				array[start + 5] = this.getItemGroup(1);
				array[start + 6] = this.N_cherry;
				array[start + 7] = this.getItemGroup(1);
				array[start + 8] = this.getItemGroup(1);
				array[start + 9] = this.getItemGroup(2);
				array[start + 10] = this.getItemGroup(1);
				array[start + 11] = this.getItemGroup(1);
			}
			else if (roll <= 30)
			{
				array[start] = this.getItemGroup(1);
				array[start + 1] = this.getItemGroup(2);
				array[start + 2] = this.getItemGroup(1);
				array[start + 3] = this.getItemGroup(1);
				array[start + 4] = this.getItemGroup(1);
				array[start + 5] = this.N_cherry;
				array[start + 6] = this.getItemGroup(1);
				array[start + 7] = this.getItemGroup(1);
				if (UnityEngine.Random.Range(0, 2) == 1)
				{
					array[start + 8] = this.getItemGroup(3);
					array[start + 9] = this.N_cherry;
					array[start + 10] = this.getItemGroup(2);
					array[start + 11] = this.getItemGroup(1);
				}
				else
				{
					array[start + 8] = this.getItemGroup(2);
					array[start + 9] = this.N_cherry;
					array[start + 10] = this.getItemGroup(3);
					array[start + 11] = this.getItemGroup(1);
				}
				this.breakLastColumn(array, start);
			}
			else if (roll <= 40)
			{
				array[start] = this.getItemGroup(3);
				array[start + 1] = this.getItemGroup(2);
				array[start + 2] = this.getItemGroup(1);
				array[start + 3] = this.getItemGroup(1);
				array[start + 4] = this.getItemGroup(1);
				array[start + 5] = this.getItemGroup(1);
				array[start + 6] = this.N_cherry;
				array[start + 7] = this.getItemGroup(1);
				array[start + 8] = this.getItemGroup(2);
				array[start + 9] = this.getItemGroup(1);
				array[start + 10] = this.getItemGroup(3);
				array[start + 11] = this.getItemGroup(1);
				this.breakLastColumn(array, start);
			}
			else if (roll <= 50)
			{
				array[start] = this.getItemGroup(1);
				array[start + 1] = this.N_cherry;
				array[start + 2] = this.getItemGroup(1);
				array[start + 3] = this.getItemGroup(1);
				array[start + 4] = this.getItemGroup(1);
				array[start + 5] = this.getItemGroup(1);
				array[start + 6] = this.getItemGroup(2);
				array[start + 7] = this.getItemGroup(1);
				array[start + 8] = this.getItemGroup(1);
				array[start + 9] = this.getItemGroup(1);
				array[start + 10] = this.N_cherry;
				array[start + 11] = this.getItemGroup(1);
				this.breakFirstColumn(array, start);
				this.breakLastColumn(array, start);
			}
			else if (roll <= 60)
			{
				array[start] = this.getItemGroup(1);
				array[start + 1] = this.getItemGroup(2);
				array[start + 2] = this.getItemGroup(1);
				array[start + 3] = this.getItemGroup(1);
				array[start + 4] = this.getItemGroup(3);
				array[start + 5] = this.getItemGroup(1);
				array[start + 6] = this.getItemGroup(2);
				array[start + 7] = this.getItemGroup(1);
				array[start + 8] = this.getItemGroup(1);
				array[start + 9] = this.getItemGroup(2);
				array[start + 10] = this.getItemGroup(1);
				array[start + 11] = this.getItemGroup(1);
				this.breakLastColumn(array, start);
			}
			else if (roll <= 70)
			{
				array[start] = this.getItemGroup(1);
				array[start + 1] = this.N_cherry;
				array[start + 2] = this.getItemGroup(1);
				array[start + 3] = this.getItemGroup(1);
				array[start + 4] = this.getItemGroup(2);
				array[start + 5] = this.getItemGroup(2);
				array[start + 6] = this.getItemGroup(1);
				array[start + 7] = this.getItemGroup(1);
				array[start + 8] = this.getItemGroup(1);
				array[start + 9] = this.getItemGroup(1);
				array[start + 10] = this.N_cherry;
				array[start + 11] = this.getItemGroup(2);
				this.breakLastColumn(array, start);
				// Keeps the two adjacent group 2 symbols in the second row different. Group 2 has
				// three values, so the loop ends quickly.
				while (array[start + 4] == array[start + 5])
				{
					array[start + 5] = this.getItemGroup(2);
				}
			}
			else if (roll <= 85)
			{
				array[start] = this.getItemGroup(1);
				array[start + 1] = this.N_cherry;
				array[start + 2] = this.getItemGroup(1);
				array[start + 3] = this.getItemGroup(1);
				if (UnityEngine.Random.Range(0, 2) == 1)
				{
					array[start + 4] = this.getItemGroup(2);
					array[start + 5] = this.getItemGroup(3);
					array[start + 6] = this.getItemGroup(3);
					array[start + 7] = this.getItemGroup(1);
				}
				else
				{
					array[start + 4] = this.getItemGroup(3);
					array[start + 5] = this.getItemGroup(2);
					array[start + 6] = this.getItemGroup(3);
					array[start + 7] = this.getItemGroup(1);
				}
				array[start + 8] = this.getItemGroup(1);
				array[start + 9] = this.getItemGroup(1);
				array[start + 10] = this.N_cherry;
				array[start + 11] = this.getItemGroup(1);
				this.breakLastColumn(array, start);
			}
			else if (roll <= 90)
			{
				if (UnityEngine.Random.Range(0, 2) == 1)
				{
					array[start] = this.getItemGroup(1);
					array[start + 1] = this.N_cherry;
					array[start + 2] = this.getItemGroup(2);
					array[start + 3] = this.getItemGroup(1);
					array[start + 4] = this.getItemGroup(2);
					array[start + 5] = this.getItemGroup(3);
					array[start + 6] = this.getItemGroup(1);
					array[start + 7] = this.getItemGroup(1);
				}
				else
				{
					array[start] = this.getItemGroup(1);
					array[start + 1] = this.getItemGroup(1);
					array[start + 2] = this.getItemGroup(2);
					array[start + 3] = this.getItemGroup(1);
					array[start + 4] = this.getItemGroup(2);
					array[start + 5] = this.getItemGroup(3);
					array[start + 6] = this.N_cherry;
					array[start + 7] = this.getItemGroup(1);
				}
				array[start + 8] = this.getItemGroup(1);
				array[start + 9] = this.N_cherry;
				array[start + 10] = this.getItemGroup(1);
				array[start + 11] = this.getItemGroup(1);
				this.breakLastColumn(array, start);
			}
			else if (roll <= 100)
			{
				// Six fixed layouts, each chosen with equal chance.
				pattern = UnityEngine.Random.Range(0, 6);
				if (pattern == 0)
				{
					array[start] = this.getItemGroup(3);
					array[start + 1] = this.getItemGroup(3);
					array[start + 2] = this.getItemGroup(1);
					array[start + 3] = this.getItemGroup(1);
					array[start + 4] = this.getItemGroup(1);
					array[start + 5] = this.N_cherry;
					array[start + 6] = this.getItemGroup(3);
					array[start + 7] = this.getItemGroup(1);
					array[start + 8] = this.getItemGroup(1);
					array[start + 9] = this.N_cherry;
					array[start + 10] = this.getItemGroup(1);
					array[start + 11] = this.getItemGroup(1);
				}
				else if (pattern == 1)
				{
					array[start] = this.getItemGroup(1);
					array[start + 1] = this.N_cherry;
					array[start + 2] = this.getItemGroup(3);
					array[start + 3] = this.getItemGroup(3);
					array[start + 4] = this.getItemGroup(2);
					array[start + 5] = this.getItemGroup(3);
					array[start + 6] = this.getItemGroup(1);
					array[start + 7] = this.getItemGroup(1);
					array[start + 8] = this.getItemGroup(1);
					array[start + 9] = this.N_cherry;
					array[start + 10] = this.getItemGroup(1);
					array[start + 11] = this.getItemGroup(1);
				}
				else if (pattern == 2)
				{
					array[start] = this.getItemGroup(1);
					array[start + 1] = this.getItemGroup(3);
					array[start + 2] = this.getItemGroup(3);
					array[start + 3] = this.getItemGroup(1);
					array[start + 4] = this.getItemGroup(3);
					array[start + 5] = this.getItemGroup(1);
					array[start + 6] = this.getItemGroup(3);
					array[start + 7] = this.getItemGroup(2);
					array[start + 8] = this.getItemGroup(1);
					array[start + 9] = this.N_cherry;
					array[start + 10] = this.getItemGroup(1);
					array[start + 11] = this.getItemGroup(1);
				}
				else if (pattern == 3)
				{
					array[start] = this.getItemGroup(1);
					array[start + 1] = this.N_cherry;
					array[start + 2] = this.getItemGroup(1);
					array[start + 3] = this.getItemGroup(1);
					array[start + 4] = this.getItemGroup(1);
					array[start + 5] = this.getItemGroup(3);
					array[start + 6] = this.getItemGroup(1);
					array[start + 7] = this.getItemGroup(1);
					array[start + 8] = this.getItemGroup(3);
					array[start + 9] = this.N_cherry;
					array[start + 10] = this.getItemGroup(3);
					array[start + 11] = this.getItemGroup(1);
				}
				else if (pattern == 4)
				{
					array[start] = this.getItemGroup(1);
					array[start + 1] = this.N_cherry;
					array[start + 2] = this.getItemGroup(1);
					array[start + 3] = this.getItemGroup(1);
					array[start + 4] = this.getItemGroup(2);
					array[start + 5] = this.getItemGroup(3);
					array[start + 6] = this.getItemGroup(1);
					array[start + 7] = this.getItemGroup(1);
					array[start + 8] = this.getItemGroup(1);
					array[start + 9] = this.N_cherry;
					array[start + 10] = this.getItemGroup(3);
					array[start + 11] = this.getItemGroup(3);
				}
				else if (pattern == 5)
				{
					array[start] = this.getItemGroup(1);
					array[start + 1] = this.N_cherry;
					array[start + 2] = this.getItemGroup(1);
					array[start + 3] = this.getItemGroup(1);
					array[start + 4] = this.getItemGroup(1);
					array[start + 5] = this.getItemGroup(3);
					array[start + 6] = this.N_cherry;
					array[start + 7] = this.getItemGroup(1);
					array[start + 8] = this.getItemGroup(2);
					array[start + 9] = this.N_cherry;
					array[start + 10] = this.getItemGroup(1);
					array[start + 11] = this.getItemGroup(1);
				}
				this.breakLastColumn(array, start);
			}
		}
		else if (this.gameMode == (int)GameMode.sevenMode)
		{
			// Starts from an all-blank card and places three big sevens in one of six layouts.
			pattern = UnityEngine.Random.Range(0, 6);
			for (int cell = 0; cell < 12; cell++)
			{
				array[start + cell] = this.N_blank;
			}
			if (pattern == 0)
			{
				array[start] = this.N_bigseven;
				array[start + 6] = this.N_bigseven;
				array[start + 11] = this.N_bigseven;
			}
			else if (pattern == 1)
			{
				array[start + 2] = this.N_bigseven;
				array[start + 5] = this.N_bigseven;
				array[start + 8] = this.N_bigseven;
			}
			else if (pattern == 2)
			{
				array[start + 3] = this.N_bigseven;
				array[start + 6] = this.N_bigseven;
				array[start + 8] = this.N_bigseven;
			}
			else if (pattern == 3)
			{
				array[start + 4] = this.N_bigseven;
				array[start + 6] = this.N_bigseven;
				array[start + 9] = this.N_bigseven;
			}
			else if (pattern == 4)
			{
				array[start + 2] = this.N_bigseven;
				array[start + 5] = this.N_bigseven;
				array[start + 11] = this.N_bigseven;
			}
			else if (pattern == 5)
			{
				array[start + 1] = this.N_bigseven;
				array[start + 6] = this.N_bigseven;
				array[start + 7] = this.N_bigseven;
			}
		}
		else if (this.gameMode == (int)GameMode.barMode)
		{
			// For each row, pattern 0 leaves all blanks, 1–4 put one random bar in a single cell,
			// and 5–10 put bars in two cells.
			int[] cells = new int[4];
			for (int row = 0; row < 3; row++)
			{
				pattern = UnityEngine.Random.Range(0, 11);
				cells[0] = this.N_blank;
				cells[1] = this.N_blank;
				cells[2] = this.N_blank;
				cells[3] = this.N_blank;
				if (pattern == 1)
				{
					cells[3] = this.getItemGroup(3);
				}
				else if (pattern == 2)
				{
					cells[2] = this.getItemGroup(3);
				}
				else if (pattern == 3)
				{
					cells[1] = this.getItemGroup(3);
				}
				else if (pattern == 4)
				{
					cells[0] = this.getItemGroup(3);
				}
				else if (pattern == 5)
				{
					cells[2] = this.getItemGroup(3);
					cells[3] = this.getItemGroup(3);
				}
				else if (pattern == 6)
				{
					cells[1] = this.getItemGroup(3);
					cells[3] = this.getItemGroup(3);
				}
				else if (pattern == 7)
				{
					cells[0] = this.getItemGroup(3);
					cells[3] = this.getItemGroup(3);
				}
				else if (pattern == 8)
				{
					cells[1] = this.getItemGroup(3);
					cells[2] = this.getItemGroup(3);
				}
				else if (pattern == 9)
				{
					cells[0] = this.getItemGroup(3);
					cells[2] = this.getItemGroup(3);
				}
				else if (pattern == 10)
				{
					cells[0] = this.getItemGroup(3);
					cells[1] = this.getItemGroup(3);
				}
				array[start + row * 4] = cells[0];
				array[start + row * 4 + 1] = cells[1];
				array[start + row * 4 + 2] = cells[2];
				array[start + row * 4 + 3] = cells[3];
			}
		}
		return array;
	}

	/// <summary>
	/// Only acts when all three rows match in the first cell. It rerolls the middle one from group
	/// 1 until it differs from the top one.
	/// </summary>
	private void breakFirstColumn(int[] array, int start)
	{
		if (array[start] == array[start + 4] && array[start] == array[start + 8])
		{
			while (array[start] == array[start + 4])
			{
				array[start + 4] = this.getItemGroup(1);
			}
		}
	}

	/// <summary>
	/// Same check as breakFirstColumn but for the fourth cell of each row, rerolling the middle
	/// row.
	/// </summary>
	private void breakLastColumn(int[] array, int start)
	{
		if (array[start + 3] == array[start + 7] && array[start + 3] == array[start + 11])
		{
			while (array[start + 3] == array[start + 7])
			{
				array[start + 7] = this.getItemGroup(1);
			}
		}
	}

	/// <summary>
	/// Returns the first entry with this code, or null when none matches.
	/// </summary>
	public virtual jackPotInfo getReelItemClass(string item)
	{
		jackPotInfo jackPotInfo = null;
		int num;
		for (num = 0; num < this.jackPotInfoLists.Length; num++)
		{
			jackPotInfo = this.jackPotInfoLists[num];
			if (item == jackPotInfo.code)
			{
				return jackPotInfo;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns 15 ints: slot 0 is the multiplier shown, slot 1 tells which branch supplied the code
	/// (0 none, 1 schedule, 2 event, 3 mini shot), slots 2–13 are the reel cells, and slot 14 is
	/// the payout.
	/// </summary>
	public virtual int[] getReelArray()
	{
		int[] array = null;
		int eventIndex;
		int eventCount;
		int roll;
		this.staticCode = string.Empty;
		array = this.getRandomCard();
		// A mini shot code takes priority over any schedule or event code.
		if (this.miniShotCode != string.Empty)
		{
			this.staticCode = this.miniShotCode;
			array[0] = this.setNumber(this.staticCode.Substring(0, 1));
			array[1] = 3;
			array[14] = this.getMoney(this.staticCode);
		}
		else if (this.gameMode == (int)GameMode.barMode)
		{
			eventIndex = this.getCurrentReelEventSeqn();
			if (eventIndex > -1)
			{
				eventCount = this.eventSeqn[eventIndex];
				// Built in the same "index_count" form as the keys setStaticts stores. For
				// example, index 2 with eventSeqn[2] = 1 looks up "2_1".
				string key = string.Empty + eventIndex + "_" + eventCount;
				if (this.event_Hashmap.ContainsKey(key))
				{
					object obj = this.event_Hashmap[key];
					if (!(obj is string))
					{
						obj = RuntimeServices.Coerce(obj, typeof(string));
					}
					this.staticCode = (string)obj;
					array[0] = this.setNumber(this.staticCode.Substring(0, 1));
					array[1] = 2;
					array[14] = this.getMoney(this.staticCode);
				}
			}
		}
		else if (this.gameMode == (int)GameMode.sevenMode)
		{
			eventIndex = this.getCurrentReelEventSeqn();
			Debug.Log("1 getReelArray  baeyoul = " + eventIndex);
			if (eventIndex > -1)
			{
				eventCount = this.eventSeqn[eventIndex];
				Debug.Log("2 getReelArray  baeyoul = " + eventIndex + " i = " + eventCount);
				string key = string.Empty + eventIndex + "_" + eventCount;
				if (this.event_Hashmap.ContainsKey(key))
				{
					object obj = this.event_Hashmap[key];
					if (!(obj is string))
					{
						obj = RuntimeServices.Coerce(obj, typeof(string));
					}
					this.staticCode = (string)obj;
					Debug.Log("3 getReelArray  baeyoul = " + eventIndex + " i = " + eventCount + " staticCode = " + this.staticCode);
					array[1] = 2;
					array[14] = this.getSevenMoney(this.staticCode);
					Debug.Log("4 getReelArray  staticCode = " + this.staticCode + " money = " + array[14]);
				}
			}
			// Seven mode always shows a multiplier of 10, whether or not an event code was found.
			array[0] = 10;
		}
		else if (this.isDebug && this.isQuick)
		{
			// Jumps spin_count forward to the next scheduled spin below 50,000, so each spin lands
			// on a scheduled code. When none remains, staticCode stays empty and spin_count is
			// unchanged.
			for (float spin = this.spin_count; spin < 50000; spin += 1)
			{
				if (this.static_Hashmap.ContainsKey(spin.ToString()))
				{
					object obj = this.static_Hashmap[spin.ToString()];
					if (!(obj is string))
					{
						obj = RuntimeServices.Coerce(obj, typeof(string));
					}
					this.staticCode = (string)obj;
					array[0] = this.setNumber(this.staticCode.Substring(0, 1));
					array[1] = 1;
					array[14] = this.getMoney(this.staticCode);
					this.spin_count = spin;
					break;
				}
			}
		}
		else if (this.static_Hashmap.ContainsKey(this.spin_count.ToString()))
		{
			object obj = this.static_Hashmap[this.spin_count.ToString()];
			if (!(obj is string))
			{
				obj = RuntimeServices.Coerce(obj, typeof(string));
			}
			this.staticCode = (string)obj;
			array[0] = this.setNumber(this.staticCode.Substring(0, 1));
			array[1] = 1;
			array[14] = this.getMoney(this.staticCode);
		}
		Debug.Log(" gen code =" + this.staticCode + " spin = " + this.spin_count);
		// A chosen code replaces the random card so the reels show that result.
		if (this.staticCode != string.Empty)
		{
			if (this.gameMode == (int)GameMode.sevenMode)
			{
				int blankCount;
				for (int cell = 2; cell <= 13; cell++)
				{
					array[cell] = this.N_bigseven;
				}
				if (this.staticCode == "C")
				{
					blankCount = 0;
				}
				else if (this.staticCode == "B")
				{
					blankCount = 1;
				}
				else if (this.staticCode == "A")
				{
					blankCount = 2;
				}
				else
				{
					// The code number is the count of big sevens kept. For example, "9" blanks 3
					// cells. "C", "B" and "A" keep 12, 11 and 10. The retry loop needs blankCount
					// to be at most 12 to find a free cell.
					blankCount = 12 - UnityBuiltins.parseInt(this.staticCode);
				}
				for (int n = 0; n < blankCount; n++)
				{
					bool searching = true;
					while (searching)
					{
						int cell = UnityEngine.Random.Range(0, 12);
						if (this.N_blank != array[cell + 2])
						{
							array[cell + 2] = this.N_blank;
							searching = false;
						}
					}
				}
			}
			else
			{
				string item1 = this.staticCode.Substring(1, 1);
				string item2 = this.staticCode.Substring(2, 1);
				string item3 = this.staticCode.Substring(3, 1);
				// Items 1, 2 and 3 go into the rows starting at cells 2, 6 and 10.
				this.fillReel(array, 2, item1);
				this.fillReel(array, 6, item2);
				this.fillReel(array, 10, item3);
				if (this.gameMode == (int)GameMode.barMode)
				{
					// Bar mode blanks every cell that is not a bar, including fillers taken from
					// an entry's rows.
					for (int cell = 2; cell <= 13; cell++)
					{
						if (array[cell] != this.N_1bar && array[cell] != this.N_2bar && array[cell] != this.N_3bar)
						{
							array[cell] = this.N_blank;
						}
					}
				}
			}
		}
		else
		{
			if (this.gameMode == (int)GameMode.barMode)
			{
				// Without a code, bar mode shows the current event index as the multiplier, or 2
				// if there is none.
				array[0] = this.getCurrentReelEventSeqn();
				if (array[0] == -1)
				{
					array[0] = 2;
				}
			}
			else if (this.gameMode == (int)GameMode.sevenMode)
			{
				array[0] = 10;
			}
			else
			{
				// The random multiplier is 1 (50%), 2 (20%), 3 (15%) and 5 (15%). With
				// isshipbaedang set, 5 drops to 10% and 10 takes the last 5%.
				roll = UnityEngine.Random.Range(0, 100);
				if (this.isshipbaedang)
				{
					if (roll < 50)
					{
						array[0] = 1;
					}
					else if (roll < 70)
					{
						array[0] = 2;
					}
					else if (roll < 85)
					{
						array[0] = 3;
					}
					else if (roll < 95)
					{
						array[0] = 5;
					}
					else if (roll <= 99)
					{
						array[0] = 10;
					}
				}
				else if (roll < 50)
				{
					array[0] = 1;
				}
				else if (roll < 70)
				{
					array[0] = 2;
				}
				else if (roll < 85)
				{
					array[0] = 3;
				}
				else if (roll <= 99)
				{
					array[0] = 5;
				}
			}
			array[1] = 0;
			array[14] = 0;
		}
		this.upDateEventText();
		((TextMesh)this.doubleSprite.GetComponent(typeof(TextMesh))).text = string.Empty + array[0];
		return array;
	}

	/// <summary>
	/// Copies one of the entry's four stored rows, chosen at random, into the four cells. An item
	/// of "0" or an unknown code leaves the random cells in place.
	/// </summary>
	private void fillReel(int[] array, int first, string item)
	{
		if (item != "0")
		{
			jackPotInfo jackPotInfo = this.getReelItemClass(item);
			if (jackPotInfo != null)
			{
				int pick = UnityEngine.Random.Range(0, 4);
				array[first] = jackPotInfo.itemRandom[pick * 4];
				array[first + 1] = jackPotInfo.itemRandom[pick * 4 + 1];
				array[first + 2] = jackPotInfo.itemRandom[pick * 4 + 2];
				array[first + 3] = jackPotInfo.itemRandom[pick * 4 + 3];
			}
		}
	}

	/// <summary>
	/// Starts flicking each line whose item character is not "0". The code needs at least four
	/// characters.
	/// </summary>
	public virtual void lineFlick(string code)
	{
		string item1 = code.Substring(1, 1);
		string item2 = code.Substring(2, 1);
		string item3 = code.Substring(3, 1);
		barLine line1 = (barLine)this.line1Sprite.GetComponent("barLine");
		barLine line2 = (barLine)this.line2Sprite.GetComponent("barLine");
		barLine line3 = (barLine)this.line3Sprite.GetComponent("barLine");
		if (item1 != "0")
		{
			line1.setFlick();
		}
		if (item2 != "0")
		{
			line2.setFlick();
		}
		if (item3 != "0")
		{
			line3.setFlick();
		}
	}

	/// <summary>
	/// Stops all three lines, whichever of them were flicking.
	/// </summary>
	public virtual void stoplineFlick()
	{
		barLine line1 = (barLine)this.line1Sprite.GetComponent("barLine");
		barLine line2 = (barLine)this.line2Sprite.GetComponent("barLine");
		barLine line3 = (barLine)this.line3Sprite.GetComponent("barLine");
		line1.setStop();
		line2.setStop();
		line3.setStop();
	}
}
