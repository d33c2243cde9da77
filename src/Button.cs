/*
 * Holds a level button's unlock flag and a reference to its lock image.
 */
using UnityEngine;

public class Button : MonoBehaviour 
{
	// LevelButton Attribute
	public bool 			 isUnlocked;
	public GameObject 		 lockImage;
}
