/*
 * Component attaching a numeric value to a bonus object, with a display flag.
 */
using UnityEngine;

[System.Serializable]
public class BonusObjectValue : MonoBehaviour 
{
	public float Value;
	public bool displayValue = false;
}
