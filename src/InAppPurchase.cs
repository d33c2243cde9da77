/*
 * Connects the game to Unity IAP as a persistent singleton. Start registers one product and
 * initializes purchasing with this object as the listener. OnInitialized stores the controller and
 * extensions that purchase and restore calls need. OnPurchaseClicked remembers the requested
 * product and starts the store purchase, and ProcessPurchase raises the static OnPurchaseSuccess
 * with that product when the store's product ID matches it.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System;

public class InAppPurchase : MonoBehaviour, IStoreListener
{
    private IStoreController controller;
	private IExtensionProvider extensions;
	private ConfigurationBuilder builder;
    private InAppProduct inAppProduct;
    private static InAppPurchase _instance;
    public static event Action<InAppProduct> OnPurchaseSuccess;
    private static Action<bool> bd;

    void Awake()
    {
        // Keeps the first instance; later copies destroy their own GameObject.
        if (!_instance)
        {
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

	void Start()
	{
		Init ();
	}

	void Init()
    {
        builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // This is the only registered product, so a lookup of any other ID finds nothing.
        builder.AddProduct(Constants.FULL_VERSION_PRODUCT, ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;

    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    public void OnPurchaseClicked(InAppProduct inAppProduct)
    {
        // Stored before the purchase so ProcessPurchase can compare against it when the store
        // reports back.
        this.inAppProduct = inAppProduct;
        try
        {
            // Before initialization finishes, a click does nothing and no callback follows.
            if (IsInitialized())
            {
                Product product = controller.products.WithID(inAppProduct.itemId);
                // Unknown IDs and unavailable products are ignored without feedback.
                if (product != null && product.availableToPurchase)
                {
                    controller.InitiatePurchase(product);
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // An ordinal, case-sensitive comparison with the last requested ID; a mismatch still
        // completes the transaction but raises no event.
        if (inAppProduct.itemId != null && String.Equals(args.purchasedProduct.definition.id, inAppProduct.itemId, StringComparison.Ordinal))
        {
            if (OnPurchaseSuccess != null)
            {
                OnPurchaseSuccess(this.inAppProduct);
            }
        }

        // Complete tells the store the purchase is finished, so it is not delivered again.
        return PurchaseProcessingResult.Complete;
    }

   public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        if (p == PurchaseFailureReason.PurchasingUnavailable)
        {

        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            return;
        }

        // Restore is tried only on iPhone and macOS players, and its result is discarded.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            var apple = extensions.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions(result => { });
        }
    }

    private bool IsInitialized()
    {
        return controller != null && extensions != null;
    }

    /// <summary>
    /// Falls back to a scene search when Awake has not yet run.
    /// </summary>
    public static InAppPurchase Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<InAppPurchase>();
            }

            return _instance;
        }
    }
}
