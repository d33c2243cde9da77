/*
 * Converts a fractional offset into a pixel offset along one screen axis, negating it for a right
 * or bottom anchor.
 */
using UnityEngine;

public class GUIRelative : MonoBehaviour
{
	static public float xPercentFrom(MUIxAnchor anchor, float width, float percentOffset)
	{
		// For example, a width of 1920 and an offset of 0.1 give 192, or -192 with a Right anchor.
		float tmpPercentOffset = width * percentOffset;
		if(anchor == MUIxAnchor.Right){
			tmpPercentOffset = -tmpPercentOffset;
		}
		return tmpPercentOffset;
	}
	
	static public float yPercentFrom(MUIyAnchor anchor, float height, float percentOffset)
	{
		float tmpPercentOffset = height * percentOffset;
		if(anchor == MUIyAnchor.Bottom){
			tmpPercentOffset = -tmpPercentOffset;
		}
		return tmpPercentOffset;
	}
}
