/*
 * Serializable level entry: icon, scene to load and an inspector-hidden lock flag.
 */
using UnityEngine;

[System.Serializable]
public class LevelInfo
{
	public Texture Icon;
	public string sceneName;
	[HideInInspector]
	public bool Locked = false;
}
