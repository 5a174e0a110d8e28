/*
 * Describes a player's statistics: average session length, session count and percentile, days
 * since last play, purchase count, and churn and spend figures. It also declares a service that
 * loads them for an API client, optionally forcing a reload, and a result that wraps them.
 */
namespace Com.Google.Android.Gms.Games.Stats
{
  public interface PlayerStats
  {
    float getAverageSessionLength();
    float getChurnProbability();
    int getDaysSinceLastPlayed();
    int getNumberOfPurchases();
    int getNumberOfSessions();
    float getSessionPercentile();
    float getSpendPercentile();
    float getSpendProbability();
  }

  public interface Stats
  {
    Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient apiClient, bool forceReload);
  }

  public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
  {
    PlayerStats getPlayerStats();
  }
}
