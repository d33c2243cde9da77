/*
 * Cycles the renderer's main texture through textureList, moving to the next entry once more than
 * nextTextureTime seconds have passed and wrapping to the first after the last.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpriteAnimation : MonoBehaviour 
{
	public List<Texture>		textureList = new List<Texture>();
	public int 					textureIndex;
	public float 				nextTextureTime;
	float 						time;

	void Start()
	{
		StartCoroutine(PlaySpriteAnimation());
	}
	
	IEnumerator PlaySpriteAnimation()
	{
		yield return new WaitForSeconds(0f);

		while (true) {
			time += Time.deltaTime;

			if (time > nextTextureTime) {
				textureIndex ++;
				time = 0f;
			}
			
			// The wrap check runs every frame, so an index set past the end in the inspector also
			// resets to 0.
			if (textureIndex > textureList.Count - 1) {
				textureIndex = 0;
			}
			transform.GetComponent<Renderer>().material.mainTexture = textureList[textureIndex];
			yield return null;
		}
	}
}
