/*
 * Implements IAnalytics with an empty body for every method, so callers keep using the same
 * interface while analytics is switched off. Init, the account setters and the event calls all
 * return at once and keep no state.
 */
using System.Collections.Generic;

namespace Analytics
{
	public class EmptyAnalytics : IAnalytics {
	
		/// <summary>
		/// Neither the key nor the channel is stored, so later calls behave the same whether or not
		/// Init ran.
		/// </summary>
		public void Init( string key, string channel )
		{
			
		}

		public void SetAccount (string accountId)
		{
		}

		public void SetAccountName (string accountName)
		{
		}

		public void SetAccountType (AccountType type)
		{
		}

		public void SetAge (int age)
		{
		}

		public void SetGameServer (string gameServer)
		{
		}

		public void SetGender (Gender type)
		{
		}

		public void SetLevel (int level)
		{
		}

		/// <summary>
		/// All charge details are ignored, and no pending order is kept for a later
		/// OnChargeSuccess.
		/// </summary>
		public void OnChargeRequest (string oderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
		{
		}

		public void OnChargeSuccess (string orderId)
		{
		}

		public void OnReward (double virtualCurrencyAmount, string reason)
		{
		}

		public void OnPurchase (string item, int itemNumber, double priceInVirtualCurrency)
		{
		}

		public void OnUse (string item, int itemNumber)
		{
		}

		public void OnMissionBegin (string missionId)
		{
		}

		public void OnMissionCompleted (string missionId)
		{
		}

		public void OnMissionFailed (string missionId, string cause)
		{
		}

		public void OnEvent (string actionId, Dictionary<string, object> parameters)
		{
		}
	}
}
