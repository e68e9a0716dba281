using UnityEngine;

[System.Serializable]
public class jackPotInfo
{
    public string code;
    public int duplicate;			// 테이블이 비워졌을때 중복 금지
    public int isbonus;				// 보너스 게임 유무
    public int bonusbadang;			// 보너스 게임시 구슬 갯수
    public int itemId;				// 당첨 아이템 아이디
    public int itemCt;				// 당첨 아이템 갯수
    public string title;			// 타이틀
    public int repeat;				// 반복 유무
    public int[] itemRandom;		// 골고루 당첨 시킬꺼
    public int position;			// 포지션
}
