/*
 * Platform subsystem built on GCMManager. Init initializes GCMManager with the sender id and then
 * registers. GetMacAddress and GetPushToken read device values through GCMManager and remember
 * results in per-user saved data, using GameDataSerializeManager as the shared store.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;


public class AOSSubSystem : SubSystemBase
{
	private const	string			SENDER_ID = "YOUR_GCM_SENDER_ID";

	#region - GCM -

	/// <summary>
	/// Saved key for the last push token returned, so GetPushToken can tell a new token from a
	/// repeat.
	/// </summary>
	private const	string			GCM_SAVE_KEY = "GcmSaveKey";

	#endregion



	#region - init -
	public override void Init( )
	{
		// Initialize takes the sender id and runs before Register, which is called right after it.
		GCMManager.GetInstance().Initialize(SENDER_ID);
		GCMManager.GetInstance().Register();
	}

	public override void Update()
	{
	}

	#endregion

	public override string GetMacAddress()
	{
		// The address is read from GCMManager only once. Colons are stripped, so "AA:BB:CC"
		// becomes "AABBCC", and the result is saved under "MacAddress". Later calls return the
		// saved value.
		if (GameDataSerializeManager.HasKeyUserID("MacAddress") == false)
		{
			string macAddress = GCMManager.GetInstance().GetMacAddress();
			macAddress = Regex.Replace(macAddress, ":", string.Empty);
			GameDataSerializeManager.SetStringUserID("MacAddress", macAddress);

			return macAddress;
		}

		return GameDataSerializeManager.GetStringUserID("MacAddress", string.Empty);
	}


	/// <summary>
	/// Returns the registration id only when it differs from the saved one, and saves it in that
	/// case. The result is empty when no id exists yet or when it is unchanged, so a caller sees
	/// each new token once.
	/// </summary>
	public override string GetPushToken()
	{
		string prevTokenKey = GameDataSerializeManager.GetStringUserID(GCM_SAVE_KEY, string.Empty);

		string tokenKey = GCMManager.GetInstance().GetRegistrationId();
		if (string.IsNullOrEmpty(tokenKey))
		{
			return string.Empty;
		}

		// 이전 키와 다른 경우
		if (tokenKey.Equals(prevTokenKey) == false)
		{
			GameDataSerializeManager.SetStringUserID(GCM_SAVE_KEY, tokenKey);
			return tokenKey;
		}
		else
		{
			return string.Empty;
		}		
	}


	#region - external open app -
	public override void LaunchCyronexApp(string urlString)
	{
	}
	#endregion

}
