/*
 * Forwards each IAnalytics call to the static TalkingData SDK entry points. Init starts the SDK
 * with the key and channel. SetAccount stores the returned account object, and the profile setters
 * then act on that stored object, so SetAccount has to run before them. Charge, item, mission and
 * custom events go straight to the SDK classes without using the account.
 */
using System.Collections.Generic;

namespace Analytics
{
	public class TalkingDataAnalytics : IAnalytics {

		/// <summary>
		/// Null until SetAccount runs, and replaced on every later SetAccount call.
		/// </summary>
		protected TDGAAccount account;
		
		public void Init( string key, string channel )
		{
			TalkingDataGA.OnStart ( key, channel );
		}

		public void SetAccount( string accountId )
		{
			account = TDGAAccount.SetAccount ( accountId );
		}

		public void SetAccountName( string accountName )
		{
			if (account != null) {
				account.SetAccountName( accountName );
			}
		}

		public void SetAccountType( AccountType type )
		{
			// Maps the game's AccountType to the SDK's global AccountType, with TENCENT_WEIBO
			// becoming QQ_WEIBO. Any value not listed keeps the ANONYMOUS default. If no account
			// is set yet, nothing is sent.
			global::AccountType ac = global::AccountType.ANONYMOUS;
			if (account != null)
            {
				switch ( type )
				{
				case AccountType.ANONYMOUS:
					ac = global::AccountType.ANONYMOUS;
					break;
				case AccountType.REGISTERED:
					ac = global::AccountType.REGISTERED;
					break;
				case AccountType.SINA_WEIBO:
					ac = global::AccountType.SINA_WEIBO;
					break;
				case AccountType.QQ:
					ac = global::AccountType.QQ;
					break;
				case AccountType.TENCENT_WEIBO:
					ac = global::AccountType.QQ_WEIBO;
					break;
				case AccountType.WEIXIN:
					ac = global::AccountType.WEIXIN;
					break;
				}
				account.SetAccountType( ac );
			}
		}

		public void SetAge(int age)
		{
			if (account != null) {
				account.SetAge(age);
			}
		}

		public void SetGameServer( string gameServer )
		{
			if (account != null) {
				account.SetGameServer ( gameServer );
			}
		}

		public void SetGender( Gender type )
		{
			// Any value other than MALE or FEMALE is sent as UNKNOW.
			global::Gender gender = global::Gender.UNKNOW;
			switch ( type )
			{
			case Gender.MALE:
				gender = global::Gender.MALE;
				break;
			case Gender.FEMALE:
				gender = global::Gender.FEMALE;
				break;
			}
			if (account != null) {
				account.SetGender ( gender );
			}
		}

		public void SetLevel( int level )
		{
			if (account != null) {
				account.SetLevel ( level );
			}
		}

		public void OnChargeRequest( string oderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType )
		{
			// Passed through unchanged. The same order id is what OnChargeSuccess receives to mark
			// this charge as paid.
			TDGAVirtualCurrency.OnChargeRequest ( oderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType );
		}

		public void OnChargeSuccess ( string orderId )
		{
			TDGAVirtualCurrency.OnChargeSuccess ( orderId );
		}

		public void OnReward( double virtualCurrencyAmount, string reason )
		{
			TDGAVirtualCurrency.OnReward ( virtualCurrencyAmount, reason );
		}

		public void OnPurchase( string item, int itemNumber, double priceInVirtualCurrency )
		{
			TDGAItem.OnPurchase ( item, itemNumber, priceInVirtualCurrency );
		}

		public void OnUse( string item, int itemNumber )
		{
			TDGAItem.OnUse ( item, itemNumber );
		}

		public void OnMissionBegin( string missionId )
		{
			TDGAMission.OnBegin ( missionId );
		}

		public void OnMissionCompleted( string missionId )
		{
			TDGAMission.OnCompleted ( missionId );
		}

		public void OnMissionFailed( string missionId, string cause )
		{
			TDGAMission.OnFailed ( missionId, cause );
		}

		public void OnEvent( string actionId, Dictionary<string, object> parameters )
		{
			// The dictionary is handed over as given, so its keys and value types must be ones the
			// SDK accepts.
			TalkingDataGA.OnEvent ( actionId, parameters );
		}

	}
}
