/*
 * Declares an analytics sink that records named custom events with key-value data, and purchase
 * transactions with or without a receipt and signature.
 */
using System.Collections.Generic;

namespace Assets.ScriptsCore.Analytics {

    public interface IAnalyticsService {
        void AddCustomEvent(string customEventName, IDictionary<string, object> eventData);

        void AddTransaction(string productId, decimal amount, string currency);

        void AddTransaction(string productId, decimal amount, string currency, string receiptPurchaseData, string signature);
    }
}
