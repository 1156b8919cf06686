#define ENABLE_LOG
using UnityEngine;
using UnityEngine.Purchasing;

public class TransactionsResolver : MonoBehaviour
{   
    
#if ENABLE_LOG
    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase failed " + product.definition.id + " reason: " + reason);
    }
    public void OnPurchaseComplete(Product product)
    {
        Debug.Log("Purchase complete " + product.definition.id);
    }
    #endif
}
