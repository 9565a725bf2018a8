using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Google store purchases for page_shop. The store answers later through OnPurchased or
/// OnPurchaseFailed; either answer clears page_shop.gStartIAP. The host GameObject is created
/// lazily on first use, like MyAndroidPlugin.
/// </summary>
public class MyIAP : MonoBehaviour, IStoreListener
{
    private static MyIAP _instance;

    public static MyIAP GetInstance()
    {
        if (_instance == null)
        {
            _instance = new GameObject("MyIAP").AddComponent<MyIAP>();
        }

        return _instance;
    }

    public void BuyProductID(string nProductID)
    {
        DEF.DEBUG("[IAP] BuyProductID : " + nProductID);
        Store.InitiatePurchase(nProductID, this);
    }

    public void OnPurchased(Product nProduct)
    {
        DEF.DEBUG("[IAP] Purchased : " + nProduct.id);
        page_shop.gStartIAP = false;
        page_shop.PurchaseResult(nProduct.id);
        MyTapjoy.GetInstance().LogIAP_Google(nProduct.receipt, nProduct.id, (double)nProduct.metadata.localizedPrice);
    }

    public void OnPurchaseFailed(Product nProduct, string nReason)
    {
        DEF.DEBUG("[IAP] Purchase failed : " + nProduct.id + " " + nReason);
        page_shop.gStartIAP = false;
    }
}
