/*
 * Carries the identifier of an in-app purchase item.
 */
using UnityEngine;

public struct InAppProduct
{
	public string 		itemId;
}
