// Stand-in for the Google Play Games services and Google Mobile Ads SDK types that the interfaces
// in src/Com/... and src/GoogleMobileAds/... name. Nothing calls them; they only have to exist.
using System;

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}

	public class PendingResult<R>
	{
	}

	public class GoogleApiClient
	{
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class PlayerStats
	{
	}

	public class Stats_LoadPlayerStatsResultObject
	{
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
