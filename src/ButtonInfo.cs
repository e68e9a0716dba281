/*
 * Serializable record tying a button sprite to a spin, coupon or clear action.
 */
using UnityEngine;

[System.Serializable]
public class ButtonInfo
{
	public GameObject sprite;
	public enum FunctionType { Spin, Coupon, Clear}
	public FunctionType functionType;
}
