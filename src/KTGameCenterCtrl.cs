/*
 * Wraps a Game Center plugin: one coroutine retries authentication, another subscribes logging
 * handlers to its callbacks. Every handler only writes to the error log; the authentication
 * callback also logs the player's alias, name and id once more one second later.
 */
using UnityEngine;
using System.Collections;

public class KTGameCenterCtrl : MonoBehaviour
{
	void Start () 
	{

	}
	/// <summary>
	/// After a one-second delay, loops until the player is authenticated; each pass calls
	/// Authenticate and stops once the status reads Authenticating, otherwise waits a frame and
	/// tries again.
	/// </summary>
	private IEnumerator GCAuthenticate()
	{
		yield return new WaitForSeconds(1);
		while (true)
		{
			if (KTGameCenter.SharedCenter().IsGameCenterAuthenticated())
			{
				break;
			}
			else
			{
				KTGameCenter.SharedCenter().Authenticate();
				Debug.LogError ("连接中...");

				if (KTGameCenter.SharedCenter().currentStatus == KTGameCenter.GCStatus.Authenticating)
				{
					Debug.LogError ("正在连接...");
					break;
				}
				else
				{
					yield return null;
				}
			}
		}
	}
	void OnEnable() 
	{
	}

	void OnDisable()
	{
	}

	/// <summary>
	/// Subscribes the five logging handlers to the plugin's events after half a second.
	/// </summary>
	private IEnumerator RegisterForGameCenter()
	{
		yield return new WaitForSeconds(0.5f);
		KTGameCenter.SharedCenter().GCUserAuthenticated += GCAuthentication;
		KTGameCenter.SharedCenter().GCScoreSubmitted += ScoreSubmitted;
		KTGameCenter.SharedCenter().GCAchievementSubmitted += AchievementSubmitted;
		KTGameCenter.SharedCenter().GCAchievementsReset += AchivementsReset;
		KTGameCenter.SharedCenter().GCMyScoreFetched += MyScoreFetched;
	}

	private void GCAuthentication(string status) 
	{
		Debug.LogError("delegate call back status= "+status);
		Debug.LogError("Before alias= " + KTGameCenter.SharedCenter().PlayerAlias + " name= " + KTGameCenter.SharedCenter().PlayerName + " id= " + KTGameCenter.SharedCenter().PlayerId);
		// Logs the attributes again one second later, showing their values as they stand by then.
		StartCoroutine (CheckAttributes ());
	}
	
	private void ScoreSubmitted(string leaderboardId, string error) 
	{
		Debug.LogError("score submitted with id " + leaderboardId + " and error= " + error);
	}
	
	private void AchievementSubmitted(string achId, string error) 
	{
		Debug.LogError("achievement submitted with id " + achId + " and error= " + error);
	}
	
	private void AchivementsReset(string error) 
	{
		Debug.LogError("Achievment reset with error= " + error);
	}
	
	private void MyScoreFetched(string leaderboardId, int score, string error) 
	{
		Debug.LogError("My score for leaderboardId= " + leaderboardId + " is " + score + " with error= " + error);
	}

	private IEnumerator CheckAttributes()
	{
		yield return new WaitForSeconds (1f);
		Debug.LogError(" alias= " + KTGameCenter.SharedCenter().PlayerAlias + " name= " + KTGameCenter.SharedCenter().PlayerName + " id= " + KTGameCenter.SharedCenter().PlayerId);
	}
}
