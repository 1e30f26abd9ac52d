// Stand-in for the app store's in-app purchase button. There is no store here: every purchase
// answers unpaid, a moment after it is asked. Only a test may make a purchase succeed, by
// invoking onPurchaseComplete itself.
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class IAPButton : MonoBehaviour
{
    public string productId;
    public UnityEvent onPurchaseComplete = new UnityEvent();
    public UnityEvent onPurchaseFailed = new UnityEvent();

    public void PurchaseProduct() => StartCoroutine(Unpaid());

    IEnumerator Unpaid()
    {
        yield return new WaitForSeconds(1);
        Debug.Log("Purchase of " + productId + ": unpaid");
        onPurchaseFailed.Invoke();
    }
}
