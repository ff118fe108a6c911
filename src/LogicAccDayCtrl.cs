/*
 * Tracks daily login on start: 24 hours or more since the stored login time grants a new gift
 * package, a login day and a share award, and the consecutive-day counter grows or resets. Update
 * keeps GiftTimeSp counting down to 24 hours past the stored time, going negative once that
 * passes.
 */
using UnityEngine;
using System;

public class LogicAccDayCtrl : MonoBehaviour {

	public static LogicAccDayCtrl instance;

	public TimeSpan GiftTimeSp;

	DateTime NextDate;

	void Awake()
	{
	    instance = this;
	}

	void Start () 
	{

	    TimeSpan ts = DateTime.Now-MyAchievementData.Instance.MyLoginTime.Value;

		Debug.LogError ("Now"+ System.DateTime.Now);
		Debug.LogError ("Time:"+ MyAchievementData.Instance.MyLoginTime.Value);
	    if (ts.TotalHours >= 24)
	    {
	        MyAchievementData.SetNewGiftPackge(true);
	        MyAchievementData.AddLoginDay(1);
	        MyAchievementData.SetShareAward(true);
	        Debug.LogError("新的一天开始啦");
	    }
		Debug.LogError ("登陆天数" + MyAchievementData.Instance.LoginDay.Value);

	    if (MyAchievementData.Instance.MyAccLoginDay.Value == 0) 
		{
			MyAchievementData.AddMyAccLoginDay (1);
			MyAchievementData.SetMyLoginTime (System.DateTime.Today);
		} 
		else 
		{
			TimeSpan ts2 = DateTime.Now - MyAchievementData.Instance.MyLoginTime.Value;
			// Stored times are midnights, so with D 00:00 stored, D+1 10:00 is 34 hours and
			// extends the streak, while D+2 01:00 is 49 hours and resets it to 1.
			if (ts2.TotalHours >= 24 && ts2.TotalHours < 48) 
			{
				MyAchievementData.AddMyAccLoginDay (1);
				MyAchievementData.SetMyLoginTime (System.DateTime.Today);
			} 
			else if (ts2.TotalHours >= 48) 
			{
				MyAchievementData.SetMyAccLoginDay (1);
				MyAchievementData.SetMyLoginTime (System.DateTime.Today);
			}
		}

	    NextDate = MyAchievementData.Instance.MyLoginTime.Value.AddHours(24);


		Debug.LogError ("连续登录天数"+MyAchievementData.Instance.MyAccLoginDay.Value);
		Debug.LogError ("登录的日期" + MyAchievementData.Instance.MyLoginTime.Value);
	}
	
	void Update () 
	{
	    GiftTimeSp = NextDate - System.DateTime.Now;
	}
}
