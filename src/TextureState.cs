/*
 * Lists the feedback texture states as integer values starting at zero.
 */
using UnityEngine;

public enum TextureState {
	BallLost = 0,
	Excellent,
	Good,
	GreatShot,
	NotBad,
	Perfect,
	Missed
};
