/*
 * Positions a GUITexture by screen fractions. On awake it computes scale factors against a 1920 by
 * 1200 reference and scales the inset size once. Every frame after that it recomputes the inset
 * position from the anchors and percentages while keeping the size.
 */
using UnityEngine;

public class UI : MonoBehaviour {
	private GUITexture texture;
	public float xpercentage;
	public float ypercentage;
	public MUIxAnchor anchorx;
	public MUIyAnchor anchory;
	
	public float x,y;
	
	void Awake (){
		if(texture == null){
			texture = transform.GetComponent<GUITexture>();
		}
		
		// On a 960 by 600 screen both factors are 0.5, which halves a 200 by 100 inset to 100 by
		// 50.
		x = Screen.width / 1920.0f;
		y = Screen.height / 1200.0f;
		
		texture.pixelInset = new Rect(GUIRelative.xPercentFrom(anchorx, Screen.width, xpercentage),
		                              GUIRelative.yPercentFrom(anchory, Screen.height, ypercentage), 
		                              texture.pixelInset.width * x,
		                              texture.pixelInset.height * y);
	}
	
	void Update(){
		texture.pixelInset = new Rect(GUIRelative.xPercentFrom(anchorx, Screen.width, xpercentage),
		                              GUIRelative.yPercentFrom(anchory, Screen.height, ypercentage),
		                              texture.pixelInset.width, 
		                              texture.pixelInset.height);
	}
}
