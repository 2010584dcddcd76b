// Stand-in for the TalkingData analytics SDK (an outside service): each call is recorded in
// TalkingDataGA.Calls as "Name(args)" and nothing is sent anywhere.
using System.Collections.Generic;

public enum AccountType { ANONYMOUS, REGISTERED, SINA_WEIBO, QQ, QQ_WEIBO, WEIXIN }

public enum Gender { UNKNOW, MALE, FEMALE }

public static class TalkingDataGA
{
    public static readonly List<string> Calls = new List<string>();

    internal static void Record(string name, params object[] args)
    {
        lock (Calls) Calls.Add(name + "(" + string.Join(", ", args) + ")");
    }

    public static void OnStart(string appId, string channelId) { Record("OnStart", appId, channelId); }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        // Only the number of parameters is recorded, not their keys or values, while the real SDK
        // reports each parameter with the event.
        Record("OnEvent", actionId, parameters == null ? 0 : parameters.Count);
    }
}

public class TDGAAccount
{
    public string AccountId { get; private set; }

    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataGA.Record("SetAccount", accountId);
        return new TDGAAccount { AccountId = accountId };
    }

    public void SetAccountName(string accountName) { TalkingDataGA.Record("SetAccountName", accountName); }
    public void SetAccountType(AccountType type) { TalkingDataGA.Record("SetAccountType", type); }
    public void SetLevel(int level) { TalkingDataGA.Record("SetLevel", level); }
    public void SetAge(int age) { TalkingDataGA.Record("SetAge", age); }
    public void SetGender(Gender type) { TalkingDataGA.Record("SetGender", type); }
    public void SetGameServer(string gameServer) { TalkingDataGA.Record("SetGameServer", gameServer); }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        TalkingDataGA.Record("OnChargeRequest", orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
    }

    public static void OnChargeSuccess(string orderId) { TalkingDataGA.Record("OnChargeSuccess", orderId); }
    public static void OnReward(double virtualCurrencyAmount, string reason) { TalkingDataGA.Record("OnReward", virtualCurrencyAmount, reason); }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency) { TalkingDataGA.Record("OnPurchase", item, itemNumber, priceInVirtualCurrency); }
    public static void OnUse(string item, int itemNumber) { TalkingDataGA.Record("OnUse", item, itemNumber); }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { TalkingDataGA.Record("OnMissionBegin", missionId); }
    public static void OnCompleted(string missionId) { TalkingDataGA.Record("OnMissionCompleted", missionId); }
    public static void OnFailed(string missionId, string cause) { TalkingDataGA.Record("OnMissionFailed", missionId, cause); }
}
