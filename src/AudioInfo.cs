/*
 * Serializable inspector record pairing a named audio clip with its volume.
 */
using UnityEngine;

[System.Serializable]
public class AudioInfo
{
	public string clipName;
	[Range(0.0f, 100.0f)]
	public float audioVolume;
	public AudioClip audioClip;
}
