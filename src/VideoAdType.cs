/*
 * Lists the two video ad kinds, rewarded and normal, starting at zero.
 */
using UnityEngine;

public enum VideoAdType
{
	Rewarded = 0,
	Normal
}
