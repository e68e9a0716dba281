/*
 * Serializable record tying a sprite to one of two jackpot kinds.
 */
using UnityEngine;

[System.Serializable]
public class JackpotInfo
{
	public GameObject sprite;
	public enum FunctionType { mega, min}
	public FunctionType functionType;

}
