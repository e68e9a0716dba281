/*
 * Serializable record tying a text mesh to one displayed figure, such as bet or total win.
 */
using UnityEngine;

[System.Serializable]
public class DisplayInfo
{
	public TextMesh textObject;
	public enum FunctionType { LineCount, BetAmount, TotalBet, TotalWin }
	public FunctionType functionType;
}
