/*
 * Serializable inspector records for a bonus display: items with an opacity value, plus the text,
 * camera, winning amounts and fading sprites.
 */
using UnityEngine;

[System.Serializable]
public class BonusItemInfo
{
	public GameObject @object;
	[HideInInspector]
	public float valueOpacity;
}


[System.Serializable]
public class BonusInfo
{

	public GameObject bonusText;
	public GameObject bonusBackground;
	public GameObject bonusInfoParent;

	public TextMesh bonusAmountText;

	public Camera bonusCamera;

	public BonusItemInfo[] bonusItemInfo;
	public float[] winningAmounts;

	public SpriteRenderer[] fadeObjects;
}
