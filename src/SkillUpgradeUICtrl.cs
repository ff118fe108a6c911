/*
 * Drives a singleton panel where coins buy levels for four skills. Each toggle sets
 * CurrentSkillIndex and calls ShowDescrip, which shows that skill's description group and
 * next-level cost and rebinds the upgrade button to its level. Level changes of every
 * SkillDataDict entry feed SetSkillTextViewID, and coin changes feed updateRedImg; both light
 * redImg when some next level is affordable. UpGrade finds the price by skill prefix and next
 * level, spends the coins and raises the level, or opens TokenNotEnoghUICtrl for coins.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using DG.Tweening;
using UniRx;
public class SkillUpgradeUICtrl : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; the static Show and Hide go through it, so this panel must have woken before
	/// they are called.
	/// </summary>
	public static SkillUpgradeUICtrl Instance;
	public SkillTypeEnum CurrentSkillIndex=SkillTypeEnum.SpeedUp;

	public Toggle JiaSuBTN;
	public Toggle HuDunBTN;
	public Toggle ChongFengBTN;
	public Toggle XvLiBTN;
	public Button UpGradeBTN;
	public Image CurrentTankImage;
	public Image UpImage;
	public GameObject JiaSuGRP;
	public GameObject HuDunGRP;
	public GameObject ChongFengGRP;
	public GameObject XvLiGRP;
	public TextView JiaSuDescribe;
	public TextView HuDunDescribe;
	public TextView ChongFengDescribe;
	public TextView XvLiDescribe;
	public Text JiaSuLevelText;
	public Text HuDunLevelText;
	public Text ChongFengLevelText;
	public Text XvLiLevelText;
	public Text LevelUpText;
	public Text LevelUpCostText;
	public Image LevelUpCostIcon;
	[HideInInspector]
	public GameObject CurrentGRP;

    public Button OpenSkillUpgradeUIBTN;
    public Button CloseSkillUpgradeUIBTN;
    public Image redImg;
	void Awake ()
	{
		Instance = this;
		redImg.gameObject.SetActive (false);
	}
	void Start ()
	{
		CurrentGRP = JiaSuGRP;
		// Set before any listener is added, so no ShowDescrip runs: CurrentSkillIndex keeps
		// SpeedUp and CurrentGRP keeps JiaSuGRP until a toggle changes.
		XvLiBTN.isOn=true;
		JiaSuBTN.onValueChanged.AddListener((bool value)=>{
			if(value){
				CurrentSkillIndex=SkillTypeEnum.SpeedUp;
				ShowDescrip(JiaSuGRP);
			}
		});
		HuDunBTN.onValueChanged.AddListener((bool value)=>{
			if(value){
				CurrentSkillIndex=SkillTypeEnum.Shield;
				ShowDescrip(HuDunGRP);
			}
		});
		ChongFengBTN.onValueChanged.AddListener((bool value)=>{
			if(value){
				CurrentSkillIndex=SkillTypeEnum.Charge;
				ShowDescrip(ChongFengGRP);
			}
		});
		XvLiBTN.onValueChanged.AddListener((bool value)=>{
			if(value){
				CurrentSkillIndex=SkillTypeEnum.xuliFire;
				ShowDescrip(XvLiGRP);
			}
		});
		UpGradeBTN.onClick.AddListener(UpGrade);
		// Runs before the level subscriptions, since SetSkillTextViewID calls SetCurrentID, which
		// needs the Ids and Text that Init fills in.
		foreach(TextView tv in GetComponentsInChildren<TextView>()){
			tv.Init();
		}

		// If SkillLevel sends its current value on subscribe, as a UniRx ReactiveProperty does,
		// every skill's labels fill in here and again on each later change.
		foreach(var kvp in GlobalPersistanceData.Instance.SkillDataDict)
        {
			kvp.Value.SkillLevel.Subscribe(
                x =>
                {
					SetSkillTextViewID( kvp.Value.SkillType, x);
                }
            ).AddTo(this);
		}
		DetectCurrentSkillLevelDisableBTN ();
		GlobalPersistanceData.MyCurrentTankID.Subscribe(
            x =>
            {
                CurrentTankImage.sprite = Resources.Load<Sprite>("TankICON/"+ x);
                CurrentTankImage.SetNativeSize();
            }
        ).AddTo(this);
		// The marker follows the coins too: it is checked again for every skill on each change,
		// so spending coins elsewhere takes it off when no next level is affordable any more.
		GlobalPersistanceData.Instance.MyCoin.Subscribe(x => {
			redImg.gameObject.SetActive (false);
			foreach(var kvp in GlobalPersistanceData.Instance.SkillDataDict) updateRedImg(kvp.Value.SkillType, kvp.Value.SkillLevel.Value);
		}).AddTo(this);

        // isOn raises onValueChanged only when the value changes, so if JiaSu is already on,
        // ShowDescrip doesn't rerun and the current group stays.
        OpenSkillUpgradeUIBTN.onClick.AddListener(()=>{
            
            JiaSuBTN.isOn=true;
            Show();
        });
        CloseSkillUpgradeUIBTN.onClick.AddListener(()=>{
            Hide();
        });
	}

	/// <summary>
	/// Refreshes one skill's labels for a new level. The description shows Ids entry level-1, so
	/// level 1 shows Ids[0] and level 0 would ask for index -1 and throw. The next-level key is
	/// prefix plus level+1, e.g. Shield at level 3 reads HuDun4; if found, its CoinCost goes to the
	/// shared LevelUpCostText and redImg lights when MyCoin covers it, while a missing key leaves
	/// both untouched. CoinCost goes through int.Parse, so a non-numeric value throws.
	/// </summary>
	void SetSkillTextViewID(SkillTypeEnum skill ,int level){
		switch (skill) 
		{
			case SkillTypeEnum.Charge:
				ChongFengDescribe.SetCurrentID(level-1);
				ChongFengLevelText.text="LV. "+ level.ToString ();
				if (MyInfoData.getSkillLevelUpCostConfig ("ChongFeng" + (level + 1).ToString ()) != null) {
					LevelUpCostText.text = MyInfoData.getSkillLevelUpCostConfig ("ChongFeng" + (level + 1).ToString ()).CoinCost.ToString ();

					if (GlobalPersistanceData.Instance.MyCoin.Value >=int.Parse(MyInfoData.getSkillLevelUpCostConfig("ChongFeng" + (level + 1).ToString ()).CoinCost)) {
						redImg.gameObject.SetActive (true);
					}
				}
				break;

			case SkillTypeEnum.Shield:
				HuDunDescribe.SetCurrentID(level-1);
				HuDunLevelText.text="LV. "+ level.ToString ();
				if(MyInfoData.getSkillLevelUpCostConfig("HuDun"+(level+1).ToString())!=null)
				{
					LevelUpCostText.text=MyInfoData.getSkillLevelUpCostConfig("HuDun"+(level+1).ToString()).CoinCost.ToString();

					if(GlobalPersistanceData.Instance.MyCoin.Value>= int.Parse( MyInfoData.getSkillLevelUpCostConfig("HuDun"+(level+1).ToString()).CoinCost)){
						redImg.gameObject.SetActive (true);
					}
				}
				break;

			case SkillTypeEnum.SpeedUp:
				JiaSuDescribe.SetCurrentID(level-1);
				JiaSuLevelText.text="LV. "+ level.ToString ();
				if(MyInfoData.getSkillLevelUpCostConfig("JiaSu"+(level+1).ToString())!=null){
					LevelUpCostText.text=MyInfoData.getSkillLevelUpCostConfig("JiaSu"+(level+1).ToString()).CoinCost.ToString();

					if(GlobalPersistanceData.Instance.MyCoin.Value>= int.Parse( MyInfoData.getSkillLevelUpCostConfig("JiaSu"+(level+1).ToString()).CoinCost)){
						redImg.gameObject.SetActive (true);
					}
				}

				break;
			
			case SkillTypeEnum.xuliFire:
				XvLiDescribe.SetCurrentID(level-1);
				XvLiLevelText.text="LV. "+ level.ToString ();
				if(MyInfoData.getSkillLevelUpCostConfig("XvLi"+(level+1).ToString())!=null){
					LevelUpCostText.text=MyInfoData.getSkillLevelUpCostConfig("XvLi"+(level+1).ToString()).CoinCost.ToString();

					if(GlobalPersistanceData.Instance.MyCoin.Value>= int.Parse( MyInfoData.getSkillLevelUpCostConfig("XvLi"+(level+1).ToString()).CoinCost)){
						redImg.gameObject.SetActive (true);
					}
				}
				break;
		}
	}

	/// <summary>
	/// The same affordability test, with no text. It only turns redImg on, never off, so callers
	/// clear it first; e.g. with 500 coins, a skill whose next level costs 800 leaves it off, one
	/// costing 300 lights it.
	/// </summary>
	void updateRedImg(SkillTypeEnum skill ,int level){
		switch (skill) 
		{
			case SkillTypeEnum.Charge:
				if (MyInfoData.getSkillLevelUpCostConfig ("ChongFeng" + (level + 1).ToString ()) != null) {

					if (GlobalPersistanceData.Instance.MyCoin.Value >=int.Parse(MyInfoData.getSkillLevelUpCostConfig("ChongFeng" + (level + 1).ToString ()).CoinCost)) {
						redImg.gameObject.SetActive (true);
					}
				}
				break;

			case SkillTypeEnum.Shield:
				if(MyInfoData.getSkillLevelUpCostConfig("HuDun"+(level+1).ToString())!=null)
				{
					if(GlobalPersistanceData.Instance.MyCoin.Value>= int.Parse( MyInfoData.getSkillLevelUpCostConfig("HuDun"+(level+1).ToString()).CoinCost)){
						redImg.gameObject.SetActive (true);
					}
				}
				break;

			case SkillTypeEnum.SpeedUp:
				if(MyInfoData.getSkillLevelUpCostConfig("JiaSu"+(level+1).ToString())!=null){

					if(GlobalPersistanceData.Instance.MyCoin.Value>= int.Parse( MyInfoData.getSkillLevelUpCostConfig("JiaSu"+(level+1).ToString()).CoinCost)){
						redImg.gameObject.SetActive (true);
					}
				}

				break;

			case SkillTypeEnum.xuliFire:
				if(MyInfoData.getSkillLevelUpCostConfig("XvLi"+(level+1).ToString())!=null){

					if(GlobalPersistanceData.Instance.MyCoin.Value>= int.Parse( MyInfoData.getSkillLevelUpCostConfig("XvLi"+(level+1).ToString()).CoinCost)){
						redImg.gameObject.SetActive (true);
					}
				}
				break;
		}
	}

    /// <summary>
    /// Alpha fades to 1 over half a second, but input is enabled at once, so the panel takes clicks
    /// while still fading in.
    /// </summary>
    public static void Show()
    {
		Instance.GetComponent<CanvasGroup>().DOFade(1,0.5f);
        Instance.GetComponent<CanvasGroup>().interactable = true;
        Instance.GetComponent<CanvasGroup>().blocksRaycasts = true;
    }

    public static void Hide()
    {
        // Hides instantly with no fade, and stops the panel taking clicks. A fade-in still running
        // from Show is killed, so it doesn't raise alpha again.
        Instance.GetComponent<CanvasGroup>().DOKill();
        Instance.GetComponent<CanvasGroup>().alpha = 0;
        Instance.GetComponent<CanvasGroup>().interactable = false;
        Instance.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

	/// <summary>
	/// The button is rebound to the newly chosen skill first. The shown cost falls back to 0 when
	/// no config exists for the next level. Only CanvasGroup alpha changes between groups, so a
	/// hidden group keeps its interactable and raycast settings.
	/// </summary>
	void ShowDescrip(GameObject  g){
		DetectCurrentSkillLevelDisableBTN ();
		int nextLevel=GlobalPersistanceData.Instance.SkillDataDict[CurrentSkillIndex].SkillLevel.Value + 1;
		int nextLevelCost = 0;

		switch(CurrentSkillIndex)
		{
			case SkillTypeEnum.Charge:
				if (MyInfoData.getSkillLevelUpCostConfig ("ChongFeng" + (nextLevel).ToString ()) != null) {
					nextLevelCost = int.Parse (MyInfoData.getSkillLevelUpCostConfig ("ChongFeng" + (nextLevel).ToString ()).CoinCost);
				}
				break;

			case SkillTypeEnum.Shield:
				if(MyInfoData.getSkillLevelUpCostConfig("HuDun"+(nextLevel).ToString())!=null)
				{
					nextLevelCost=int.Parse( MyInfoData.getSkillLevelUpCostConfig("HuDun"+(nextLevel).ToString()).CoinCost);
				}

				break;

			case SkillTypeEnum.SpeedUp:
				if(MyInfoData.getSkillLevelUpCostConfig("JiaSu"+(nextLevel).ToString())!=null){
					nextLevelCost=int.Parse( MyInfoData.getSkillLevelUpCostConfig("JiaSu"+(nextLevel).ToString()).CoinCost);
				}
					
				break;

			case SkillTypeEnum.xuliFire:
				if(MyInfoData.getSkillLevelUpCostConfig("XvLi"+(nextLevel).ToString())!=null){
					nextLevelCost=int.Parse( MyInfoData.getSkillLevelUpCostConfig("XvLi"+(nextLevel).ToString()).CoinCost);
				}
				break;
		}	
		LevelUpCostText.text=nextLevelCost.ToString();
		//已经显示的先设为不显示
		if(g!=CurrentGRP)
		{
			CurrentGRP.GetComponent<CanvasGroup>().alpha=0;
		}
		g.GetComponent<CanvasGroup>().alpha=1;
		CurrentGRP =g;
	}

	/// <summary>
	/// Buys the selected skill's next level, e.g. SpeedUp at level 4 is priced from JiaSu5. Unlike
	/// ShowDescrip there is no null check, so a missing config throws NullReferenceException; the
	/// level binding disables the button at level 10.
	/// </summary>
	public void UpGrade(){
		int nextLevel=GlobalPersistanceData.Instance.SkillDataDict[CurrentSkillIndex].SkillLevel.Value + 1;
		int price=0;
		switch(CurrentSkillIndex)
		{
			case SkillTypeEnum.Charge:
			price = int.Parse (MyInfoData.getSkillLevelUpCostConfig ("ChongFeng" + ( nextLevel).ToString ()).CoinCost);
				break;
			
			case SkillTypeEnum.Shield:
			price=int.Parse( MyInfoData.getSkillLevelUpCostConfig("HuDun"+(nextLevel).ToString()).CoinCost);
				break;
			
		case SkillTypeEnum.SpeedUp:
			price=int.Parse( MyInfoData.getSkillLevelUpCostConfig("JiaSu"+(nextLevel).ToString()).CoinCost);
				break;

			case SkillTypeEnum.xuliFire:
			price=int.Parse( MyInfoData.getSkillLevelUpCostConfig("XvLi"+(nextLevel).ToString()).CoinCost);
				break;
			
		}

		// Any result but true from CostCoin leaves the level unchanged and opens the coin shortage
		// window.
		if(GlobalPersistanceData.CostCoin(price))
        {
            GlobalPersistanceData.Instance.SkillDataDict[CurrentSkillIndex].UpGradeLevel();
			// A one-second cue: UpImage turns opaque white, fades to clear while rising to local y
			// 100, then snaps back to (111, 94, 0) for the next time.
			UpImage.color=Color.white;
			UpImage.DOColor(new Color(1,1,1,0),1);
			UpImage.transform.DOLocalMoveY(100,1).OnComplete(()=>{UpImage.transform.localPosition=new Vector3(111,94,0);});

			// Cleared here. The subscriptions below turn the marker back on if coins still cover
			// some skill's next level; each hears its level once and is released at once.
			redImg.gameObject.SetActive (false);

			foreach(var kvp in GlobalPersistanceData.Instance.SkillDataDict)
			{
				kvp.Value.SkillLevel.Subscribe(
					x =>
					{
						updateRedImg( kvp.Value.SkillType, x);
					}
				).Dispose();
			}
        }else{
			TokenNotEnoghUICtrl.TokenNotEnighShowWindow(CostType.Coin);
		}
	}

	/// <summary>
	/// Assigned together in DetectCurrentSkillLevelDisableBTN and null until its first call, so
	/// checking one covers both.
	/// </summary>
	System.IDisposable maxLevelSubscription, belowMaxLevelSubscription;

	/// <summary>
	/// Binds the upgrade button, cost text, cost icon and level-up label to the selected skill's
	/// level, with 10 as the top: at 10 all are disabled, below 10 enabled. A level above 10 passes
	/// neither filter, so they keep their last state.
	/// </summary>
	void DetectCurrentSkillLevelDisableBTN(){
		// Only the selected skill's level drives the button, so the pair made for the skill
		// selected before is released first.
		if (maxLevelSubscription != null) {
			maxLevelSubscription.Dispose ();
			belowMaxLevelSubscription.Dispose ();
		}
		maxLevelSubscription = GlobalPersistanceData.Instance.SkillDataDict [CurrentSkillIndex].SkillLevel.Where (SkillLevel => SkillLevel == 10).Subscribe(
			_=>
		{
			UpGradeBTN.interactable=false;
			LevelUpCostText.enabled=false;
			LevelUpCostIcon.enabled=false;
			LevelUpText.enabled=false;
		});

		belowMaxLevelSubscription = GlobalPersistanceData.Instance.SkillDataDict [CurrentSkillIndex].SkillLevel.Where (SkillLevel => SkillLevel < 10).Subscribe(
			_=>
		{
			UpGradeBTN.interactable=true;
			LevelUpCostText.enabled=true;
			LevelUpCostIcon.enabled=true;
			LevelUpText.enabled=true;
		});
	}
	/// <summary>
	/// These two aren't tied to the object with AddTo, so they are released here.
	/// </summary>
	void OnDestroy(){
		if (maxLevelSubscription != null) {
			maxLevelSubscription.Dispose ();
			belowMaxLevelSubscription.Dispose ();
		}
	}
	// Update is called once per frame
	void Update () {
		
	}

	int GetSkillUpGradePrice(SkillTypeEnum skillType,int NextLevel){
		return 0;
	}
}
