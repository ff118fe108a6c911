/*
 * Holds one sign-in award: its date, award type, amount and receipt status.
 */
using System;

public class SignAward
{
    public DateTime datetime;
    public AwardTypeEnum awardType;
    public int awardNum;
    public ReciveStatuType recieveType;

    /// <summary>
    /// Defaults: today at midnight, no award, amount 0, DontFinish status.
    /// </summary>
    public SignAward()
    {
        this.datetime = DateTime.Today;
        this.awardType = AwardTypeEnum.none;
        this.awardNum = 0;
        this.recieveType = ReciveStatuType.DontFinish;
    }

    public SignAward(DateTime datetime ,AwardTypeEnum awardType ,int awardNum,ReciveStatuType recieveType)
    {
        this.datetime = datetime;
        this.awardType = awardType;
        this.awardNum = awardNum;
        this.recieveType = recieveType;
    }

}
