/*
 * Serializable slot icon description: sprite, animation frames and rate, type, frequency class and
 * four ranged values.
 */
using UnityEngine;

[System.Serializable]
public class IconInfo
{
	public string Name;
	public Sprite sprite;
	public Sprite[] spriteAnimation;
	public float animatedFramesPerSecond;
	public enum IconType { Normal, Bonus, Scatter, Wild }
	public IconType iconType;
	public enum Frequency { MostCommon, Common, LessCommon, Rare}
	public Frequency frequency;

	/// <summary>
	/// Inspector sliders cap these four values at 5, 50, 250 and 1000 in turn.
	/// </summary>
	[Range(0.0f, 5.0f)]
	public float xTwo;
	[Range(0.0f, 50.0f)]
	public float xThree;
	[Range(0.0f, 250.0f)]
	public float xFour;
	[Range(0.0f, 1000.0f)]
	public float xFive;
}
