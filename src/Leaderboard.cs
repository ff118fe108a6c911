using UnityEngine;

/// <summary>
/// Opens the platform leaderboard, signing in to Game Center first when needed.
/// </summary>
public class Leaderboard : MonoBehaviour
{
    public static Leaderboard instance;

    void Awake()
    {
        instance = this;
    }

    public void showLeaderboard()
    {
        if (KTGameCenter.SharedCenter().IsGameCenterAuthenticated())
        {
            KTGameCenter.SharedCenter().ShowLeaderboard(GPGSIds.leaderboard_chaos_battle_best_kill);
        }
        else
        {
            KTGameCenter.SharedCenter().Authenticate();
        }
    }

    void OnDestroy()
    {
        instance = null;
    }
}
