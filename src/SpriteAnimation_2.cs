/*
 * While StartAnimation is set, scrolls the material's texture offset each physics step along the
 * chosen axes at AnimationSpeed, negating it for left or down.
 */
using UnityEngine;

public class SpriteAnimation_2 : MonoBehaviour 
{
	public 			 bool StartAnimation;	
	public 			 bool ToLeft;
	public			 float offset_x;	
	public			 float offset_y;
	public 			 bool is_x;
	public 			 bool is_y;
	public 			 bool ToDown;
	public 			 float AnimationSpeed = 1;
	
	void FixedUpdate()
	{
		if ( StartAnimation )
		{
			// Offsets come from absolute time rather than from when the animation started. With
			// speed 0.5 at 4 seconds, the offset is 2.
			if ( is_x ) { offset_x = Time.time * AnimationSpeed; }
			if ( is_y ) { offset_y = Time.time * AnimationSpeed; }
			
			if ( ToLeft)  { offset_x *= -1f; }
			if ( ToDown ) { offset_y *= -1f; }

			GetComponent<Renderer>().material.mainTextureOffset = new Vector2( offset_x, offset_y );
			if ( offset_x >= 10f || offset_x <= -10f ) { offset_x = 0f; }
			if ( offset_y >= 10f || offset_y <= -10f ) { offset_y = 0f; }
		}
	}
}
