using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The coin and gem shop. GemBTNs and CoinBTNs buy the packs in GemIDs and CoinIDs, in the same
/// order; the free buttons give coins or gems for a rewarded video and work only while one is
/// playable. Show and Hide are static and go through Instance, which Awake sets.
/// </summary>
public class BuyTokenUICtrl : MonoBehaviour
{
    public static BuyTokenUICtrl Instance;

    public Button[] GemBTNs;
    public Button[] CoinBTNs;
    public Button FreeGemBTN;
    public Button FreeCoinBTN;
    public Button CloseBTN;
    public int FreeGemCount = 10;
    public int FreeCoinCount = 300;

    static readonly string[] GemIDs = { "commodity2", "commodity3", "commodity4", "commodity5", "commodity6" };
    static readonly string[] CoinIDs = { "commodity17", "commodity16", "commodity15", "commodity14", "commodity12" };

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Hide();
        for (int i = 0; i < GemBTNs.Length; i++)
        {
            string id = GemIDs[i];
            GemBTNs[i].onClick.AddListener(() =>
            {
                GA_Ctrl.StoreGem();
                IAP_Ad.RequestBuy(id);
            });
        }
        for (int i = 0; i < CoinBTNs.Length; i++)
        {
            string id = CoinIDs[i];
            CoinBTNs[i].onClick.AddListener(() =>
            {
                GA_Ctrl.StoreGold();
                IAP_Ad.RequestBuy(id);
            });
        }
        FreeGemBTN.onClick.AddListener(() =>
        {
            GA_Ctrl.clickgem();
            IAP_Ad.ShowAD(new IAP_Ad.AdCallbackGem(FreeGemCount, "freegem"));
        });
        FreeCoinBTN.onClick.AddListener(() =>
        {
            GA_Ctrl.clickcoin();
            IAP_Ad.ShowAD(new IAP_Ad.AdCallbackCoin(FreeCoinCount, "freecoin"));
        });
        CloseBTN.onClick.AddListener(Hide);
    }

    void Update()
    {
        FreeGemBTN.interactable = IAP_Ad.IsVideoADPlayable.Value;
        FreeCoinBTN.interactable = IAP_Ad.IsVideoADPlayable.Value;
    }

    public static void Show()
    {
        GA_Ctrl.clickstore();
        Instance.GetComponent<CanvasGroup>().alpha = 1;
        Instance.GetComponent<CanvasGroup>().interactable = true;
        Instance.GetComponent<CanvasGroup>().blocksRaycasts = true;
    }

    public static void Hide()
    {
        Instance.GetComponent<CanvasGroup>().alpha = 0;
        Instance.GetComponent<CanvasGroup>().interactable = false;
        Instance.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }
}
