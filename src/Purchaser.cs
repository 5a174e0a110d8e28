using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP listener that grants gems. The controller references are static, so initialization
/// happens once and stays shared by later instances.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// The same identifier is registered for both the App Store and Google Play, so each store
    /// needs a product with exactly these ids.
    /// </summary>
    public static string kProductID1_50Gems = "id1";
    public static string kProductID2_300Gems = "id2";
    public static string kProductID3_1000Gems = "id3";
    public static string kProductID4_5000Gems = "id4";

    private static IStoreController m_StoreController;          
    private static IExtensionProvider m_StoreExtensionProvider;

    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add products
        builder.AddProduct(kProductID1_50Gems, ProductType.Consumable, new IDs
        {
            { kProductID1_50Gems, AppleAppStore.Name },
            { kProductID1_50Gems, GooglePlay.Name },
             });

        builder.AddProduct(kProductID2_300Gems, ProductType.Consumable, new IDs
        {
            { kProductID2_300Gems, AppleAppStore.Name },
            { kProductID2_300Gems, GooglePlay.Name },
             });

        builder.AddProduct(kProductID3_1000Gems, ProductType.Consumable, new IDs
        {
            { kProductID3_1000Gems, AppleAppStore.Name },
            { kProductID3_1000Gems, GooglePlay.Name },
         });

        builder.AddProduct(kProductID4_5000Gems, ProductType.Consumable, new IDs
        {
            { kProductID4_5000Gems, AppleAppStore.Name },
            { kProductID4_5000Gems, GooglePlay.Name },
            });

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Only say we are initialized when both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyID1()
    {
        BuyProductID(kProductID1_50Gems);
    }

    public void BuyID2()
    {
        BuyProductID(kProductID2_300Gems);
    }

    public void BuyID3()
    {
        BuyProductID(kProductID3_1000Gems);
    }

    public void BuyID4()
    {
        BuyProductID(kProductID4_5000Gems);
    }

    /// <summary>
    /// A failure is only logged; the player sees nothing.
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
                // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
            // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// The product id is compared ordinally. An id matching none of the four leaves gems at 0, and
    /// the steps after still run.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
          int gems = 0;
        if (String.Equals(args.purchasedProduct.definition.id, kProductID1_50Gems, StringComparison.Ordinal))
        {
            gems = Constants.SHOP_GEMS_1_COUNT;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductID2_300Gems, StringComparison.Ordinal))
        {
            gems = Constants.SHOP_GEMS_2_COUNT;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductID3_1000Gems, StringComparison.Ordinal))
        {
            gems = Constants.SHOP_GEMS_3_COUNT;
            // The two larger packs also switch ads off.
            GameStatus.SetIsHideAds(true);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductID4_5000Gems, StringComparison.Ordinal))
        {
            gems = Constants.SHOP_GEMS_4_COUNT;
            GameStatus.SetIsHideAds(true);
        }

        // Gems are added before Complete is returned. Complete tells Unity IAP the consumable is
        // handled, so it is not delivered again.
        GameStatus.SetGems(GameStatus.GetGems() + gems);
        GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().
            ShowMessageBox(string.Format("Buying was successful. You get {0} Gems!", gems));
        GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().ClosseAllWindows();
        // Only the first purchase completes this achievement; Complete ignores later calls.
        Achivement.Complete(AchivementType.MAKE_PURCHASE);
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Failures are ignored and no message is shown.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
    }
}
