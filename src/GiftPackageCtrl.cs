using UnityEngine;

/// <summary>
/// Grants a bought gift package. Awake sets instance, which IAP_Ad uses without a null check.
/// </summary>
public class GiftPackageCtrl : MonoBehaviour
{
    public static GiftPackageCtrl instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Adds the row's coins and gems and unlocks its tank; "0" means none of that kind.
    /// </summary>
    public void BuySucceAward(GiftPackageConfigure config)
    {
        GlobalPersistanceData.AddCoin(int.Parse(config.Coin));
        GlobalPersistanceData.AddGem(int.Parse(config.Gem));
        if (config.Tank != "0")
        {
            GlobalPersistanceData.UnlockTank(int.Parse(config.Tank));
            GetNewTankUICtrl.ShowGetNewTankUI(Resources.Load<Sprite>("TankICON/" + config.Tank));
        }
    }

    void OnDestroy()
    {
        instance = null;
    }
}
