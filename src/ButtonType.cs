/*
 * Lists the four button kinds as integer values starting at zero.
 */
using UnityEngine;

public enum ButtonType 
{
	COLLEGE = 0,
	PRO,
	TIMEATTACK,
	SURVIVAL
};
