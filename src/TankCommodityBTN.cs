/*
 * Shop toggle for one tank. It mirrors the tank's Owned flag into the lock image and background
 * sprite, and switches itself on whenever MyCurrentTankID equals TankID. When switched on, it
 * reports the tank to the main menu and the property display, and makes it current only if
 * unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
public class TankCommodityBTN :MonoBehaviour
{
	public int TankID;

	public Toggle ThisToggle;
	public Image LockImage;
	public Text CostText;
	public CostType costType;
	public int CostValue=100;//解锁需要的钱
	public bool Unlock;

	void Start ()
	{
		ThisToggle = GetComponent<Toggle> ();
  
        CostText.text=CostValue.ToString();
		GlobalPersistanceData.GetTankCommodity (TankID).Owned.Subscribe (x => 
		{
            SetLocker(x);
        }).AddTo(this);
		
		ThisToggle.onValueChanged.AddListener((bool value) => 
		{
            if(value)
            {
			    SelectThisTank();
            }

        });
        
		GlobalPersistanceData.MyCurrentTankID.Subscribe(x => 
		{
            if(x==TankID)
            {
               ThisToggle.isOn=true;
            }
        }).AddTo(this);
		
	}
	void SetLocker (bool flag)
	{
		MainMenuUICtrl.UnlockTankIDView(TankID);
		Unlock=flag;
		//有购买
		if (flag) {
			LockImage.enabled = false;
			GetComponent<Image> ().sprite = Resources.Load<Sprite> ("UI/颜色选择-大");
		} else {
			LockImage.enabled = true;
			GetComponent<Image> ().sprite = Resources.Load<Sprite> ("UI/未解锁颜色-大");

			switch(costType){
				case CostType.none:
					// With CostType none the lock icon stays hidden even though the tank isn't
					// owned.
					LockImage.enabled = false;
					break;
			}
		}
	}
	void SelectThisTank ()
	{
		MainMenuUICtrl.SelectTankIDView(TankID,Unlock,costType,CostValue);
		
		// Locked tanks are still reported to the menu and property view, but never become the
		// current tank.
		if (Unlock) 
		{
           GlobalPersistanceData.SetMyCurrentTankID (TankID);
		}
		Hexagram.instance.ShowTankProperty(TankID);
	}

	void Update ()
	{
		
	}
}
