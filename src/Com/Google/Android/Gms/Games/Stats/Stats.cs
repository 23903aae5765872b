/*
 * Loads player stats for a client, returning a pending result; forceReload is passed through.
 */
namespace Com.Google.Android.Gms.Games.Stats {
	public interface Stats {

		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient client, bool forceReload);
	}
}
