/*
 * Singleton popup shown when coins or gems run short. TokenNotEnighShowWindow picks the message,
 * text ID 42 for Coin and 41 for Gem, and shows the panel at once. The confirm button hides it and
 * opens BuyTokenUICtrl; the background button only hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
public class TokenNotEnoghUICtrl : MonoBehaviour
{

    public static TokenNotEnoghUICtrl Instance;
    public CanvasGroup CanvasGrp;
    public Button YesBTN;
    public Button BGBTN;
    public TextView TokenNotEnoghText;
	void Awake ()
	{
		Instance = this;
	}
	void Start ()
	{
       CanvasGrp=GetComponent<CanvasGroup>();
    
	    Instance.CanvasGrp.alpha=0;
        Instance.CanvasGrp.blocksRaycasts = false;
        Instance.CanvasGrp.interactable = false;
  

     YesBTN.onClick.AddListener(() =>
        {
            Hide();
            BuyTokenUICtrl.Show();
        });

        BGBTN.onClick.AddListener(() =>
        {
          Hide();
        });

       foreach(TextView item in GetComponentsInChildren<TextView>())
        {
            item.Init();
        }
	}

    public static void TokenNotEnighShowWindow(CostType ct)
    {
        if(ct==CostType.Coin){
            // The ID goes straight to Show, not SetCurrentID, and any other CostType keeps the
            // previous message.
            Instance.TokenNotEnoghText.Show(42, GlobalPersistanceData.GetCurrentLanguage());
        }else if(ct==CostType.Gem){
            Instance.TokenNotEnoghText.Show(41, GlobalPersistanceData.GetCurrentLanguage());
        }

        Instance.CanvasGrp.alpha = 1;
        Instance.CanvasGrp.blocksRaycasts = true;
        Instance.CanvasGrp.interactable = true;
    }

    public static void Hide()
    {
        Instance.CanvasGrp.alpha = 0;
        Instance.CanvasGrp.blocksRaycasts = false;
        Instance.CanvasGrp.interactable = false;
    }

	void Update ()
	{


	}
}
