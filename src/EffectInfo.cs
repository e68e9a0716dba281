/*
 * Serializable record tying a particle system to a weather or coin effect kind.
 */
using UnityEngine;

[System.Serializable]
public class EffectInfo
{
	public ParticleSystem particle;
	public enum FunctionType { Snow, Coinshower, Snowstorm, Lightning , Fog}
	public FunctionType functionType;
}
