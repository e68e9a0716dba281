/*
 * Serializable pair of an amount and an identifier.
 */
using UnityEngine;

[System.Serializable]
public class PayoutInfo
{
	public int amount;
	public int ID;
}
