// Stand-in for Unity Pro's GlowEffect image effect (Standard Assets): holds its intensity; draws nothing.
using UnityEngine;

public class GlowEffect : MonoBehaviour
{
	public float glowIntensity = 1.5f;
}
