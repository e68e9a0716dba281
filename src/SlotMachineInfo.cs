/*
 * Serializable records for paylines: each line picks a row per reel and carries a colour, a
 * position and hidden win state.
 */
using UnityEngine;



[System.Serializable]
public class LineInfo
{
	public LineNumbersInfo LineNumbers;
	public Vector3 lineBoxPosition;
	public GameObject lineParent;
	public Color thisColor;
	[HideInInspector]
	public float winningValue;
	[HideInInspector]
	public bool winner;
	[HideInInspector]
	public int[] lineNumbers;
	[HideInInspector]
	public int winningIconID;
	[HideInInspector]
	public int[] winningIconIDs;
}

[System.Serializable]
public class LineNumbersInfo
{
	
	/// <summary>
	/// Each of the four reels contributes one row, Top, Middle or Bottom, to the line's path.
	/// </summary>
	public enum slot { Top, Middle, Bottom}
	
	public slot firstReel;
	public slot secondReel;
	public slot thirdReel;
	public slot forthReel;


}

[System.Serializable]
public class LinesInfo
{
	public Texture lineBlock;
	public Shader lineShader;
	public float lineWidth;

	public LineInfo[] lineInfo;
}
