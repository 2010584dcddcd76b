/*
 * Declares the analytics contract. Init takes a key and a channel. Setters describe the player
 * through plain values and the AccountType and Gender enums. Further calls report charges,
 * virtual-currency rewards, purchases, item use, missions and custom events carrying a parameter
 * dictionary.
 */
using System.Collections.Generic;

namespace Analytics
{
    /// <summary>
    /// ANONYMOUS is 0, so an unset AccountType field reads as ANONYMOUS.
    /// </summary>
    public enum AccountType : int
    {
        ANONYMOUS = 0,
        REGISTERED = 1,
        SINA_WEIBO = 2,
        QQ = 3,
        TENCENT_WEIBO = 4,
        WEIXIN = 5,
    }

    public enum Gender : int
    {
        UNKNOWN = 0,
        MALE = 1,
        FEMALE = 2,
    }

    public interface IAnalytics
    {
        void Init(string key, string channel);
        void SetAccount(string accountId);
        void SetAccountName(string accountName);
        void SetAccountType(AccountType type);
        void SetLevel(int level);
        void SetGender(Gender type);
        void SetAge(int age);
        void SetGameServer(string gameServer);
        void OnChargeRequest(string oderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType);
        /// <summary>
        /// This call receives only the order id, so it relates to an earlier OnChargeRequest only
        /// through that string.
        /// </summary>
        void OnChargeSuccess(string orderId);
        void OnReward(double virtualCurrencyAmount, string reason);
        void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency);
        void OnUse(string item, int itemNumber);
        void OnMissionBegin(string missionId);
        void OnMissionCompleted(string missionId);
        void OnMissionFailed(string missionId, string cause);
        void OnEvent(string actionId, Dictionary<string, object> parameters);
    }
}
