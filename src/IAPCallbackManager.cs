/*
 * Starts EasyMobile purchases and re-raises each completed purchase as an event carrying the
 * product name.
 */
using System;
using EasyMobile;

public class IAPCallbackManager : DorleNoGame.Tools.PersistentSingleton<IAPCallbackManager>
{
    public enum WherePurchase
    {
        shop
    }

    public event Action<string> OnPurchaseSuccessed;

    private void OnEnable()
    {
        // Paired with the unsubscribe in OnDisable, so a disabled instance gets no callbacks and
        // re-enabling does not subscribe twice.
        IAPManager.PurchaseCompleted += PurchaseCompleted;
    }

    private void OnDisable()
    {
        IAPManager.PurchaseCompleted -= PurchaseCompleted;
    }

    private void PurchaseCompleted(IAPProduct product)
    {
        OnPurchaseSuccessed?.Invoke(product.Name);
    }

    public void BuyProduct(string productId, WherePurchase where, string detail)
    {
        // The result is not returned here; it arrives later through PurchaseCompleted and
        // OnPurchaseSuccessed.
        IAPManager.Purchase(productId);
    }
}
