/*
 * While the mouse drags over the object, swaps its GUITexture to the pressed texture and restores
 * the original on release.
 */
using UnityEngine;

public class MouseDrag : MonoBehaviour 
{
	public Texture originalTexture;
	public Texture downTexture;

	void OnMouseDrag()
	{
		transform.GetComponent<GUITexture>().texture = downTexture;
	}

	#region OnMouseUp
	void OnMouseUp()
	{
		transform.GetComponent<GUITexture>().texture = originalTexture;
	}
	#endregion
}
