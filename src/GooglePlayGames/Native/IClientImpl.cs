/*
 * Declares the native platform hooks a client implementation supplies: building platform and token
 * clients, fetching player stats through a callback, and setting popup gravity.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames.Native
{
	internal interface IClientImpl
	{
		PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration configuration);

		TokenClient CreateTokenClient(bool reset);

		void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

		void SetGravityForPopups(IntPtr apiClientPtr, Gravity gravity);
	}
}
