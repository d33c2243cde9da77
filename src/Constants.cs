/*
 * Holds the store product ID that InAppPurchase registers as its only product.
 */
using UnityEngine;

public class Constants
{
    public const string FULL_VERSION_PRODUCT = "rugbykick.fullversion";
}
