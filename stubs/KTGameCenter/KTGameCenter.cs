// Stands in for the KTGameCenter iOS Game Center plugin (plain stand-in: there is no Game Center here, so the player
// is never authenticated; Authenticate leaves the request pending and no event is ever raised).
#pragma warning disable 67 // events this stand-in never raises
using System;

public class KTGameCenter
{
    public enum GCStatus { NotAuthenticated, Authenticating }

    static readonly KTGameCenter shared = new KTGameCenter();

    public static KTGameCenter SharedCenter()
    {
        return shared;
    }

    public GCStatus currentStatus;

    public event Action<string> GCUserAuthenticated;
    public event Action<string, string> GCScoreSubmitted;
    public event Action<string, string> GCAchievementSubmitted;
    public event Action<string> GCAchievementsReset;
    public event Action<string, int, string> GCMyScoreFetched;

    public string PlayerAlias { get { return ""; } }
    public string PlayerName { get { return ""; } }
    public string PlayerId { get { return ""; } }

    public bool IsGameCenterAuthenticated()
    {
        return false;
    }

    public void Authenticate()
    {
        currentStatus = GCStatus.Authenticating;
    }

    public void ShowLeaderboard(string leaderboardId) { }

    public void ResetAchievements() { }
}
