using System;
using UnityEngine;
using System.Collections.Generic;
//这行引入 Unity 的购买模块，用于处理内购逻辑。
using UnityEngine.Purchasing;


// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener//3.实现接口（监听器）
{
    // 4.核心对象
    private static IStoreController m_StoreController;          // 由 Unity 初始化后返回
    /// <summary>
    /// Gives access to platform extensions such as Apple restore; IsInitialized also requires it.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider; // 用哪家平台的商店（Apple/Google）
    /// <summary>
    /// The first Purchaser to start becomes Instance; a later one does not replace it.
    /// </summary>
    public static Purchaser Instance;//单例实例

    // 我们做的是"购买消耗品"
    public static string kProductIDConsumable = "consumable"; //消耗品，表示用完就没用了，买了一次就没有了，
    // 也可用 "永久解锁"
    public static string kProductIDNonConsumable = "nonconsumable";//非消耗品,永久解锁
    // 也可用 "订阅"
    public static string kProductIDSubscription = "subscription";//订阅

    // 平台特定订阅ID
    // 平台特别支持订阅
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    // “商品目录（商品列表）”
    // List 是 C# 的集合类型（Collection），可以动态增删
    private List<ProductItem> productItems = new List<ProductItem>();

    /// <summary>
    /// One catalog entry: a store product ID plus a reward kind and an amount.
    /// </summary>
    protected class ProductItem
    {
        public string id;
        public string type;
        public int value;
        public ProductItem(string id, string type, int value)
        {
            this.id = id;
            this.type = type;
            this.value = value;
        }
    }

    void Start()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        // Kept across scene loads; the controller references are static, so they also outlive this
        // object.
        DontDestroyOnLoad(gameObject);

        //添加商品
        productItems.Add(new ProductItem("commodity17", "coin",2000));
        // The same ID is registered for both stores, so each product must exist under that exact
        // ID on Apple and Google.
        productItems.Add(new ProductItem("commodity16", "coin", 7000));
        productItems.Add(new ProductItem("commodity15", "coin", 15500));
        productItems.Add(new ProductItem("commodity14", "coin", 29500));
        productItems.Add(new ProductItem("commodity12", "coin", 60000));
        productItems.Add(new ProductItem("commodity2", "dimon", 100));
        productItems.Add(new ProductItem("commodity3", "dimon", 350));
        productItems.Add(new ProductItem("commodity4", "dimon", 800));
        productItems.Add(new ProductItem("commodity5", "dimon", 1450));
        productItems.Add(new ProductItem("commodity6", "dimon", 3000));
        // Eleven gift products, commodity19 through commodity29, each with value 1.
        for (int i = 0; i < 11; i++)
        {
            productItems.Add(new ProductItem("commodity" + (19 + i), "gift",1));
        }
        // Order does not matter; ProcessPurchase looks items up by ID.
        productItems.Add(new ProductItem("commodity18", "noads",0));

        // Purchasing 没初始化，就先做初始化
        if (m_StoreController == null)
        {
            // Skipped when an earlier instance already holds the static controller.
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Must run after the catalog is filled in Start, because it registers whatever productItems
    /// holds at that moment.
    /// </summary>
    private void InitializePurchasing()//配置产品，初始化 Unity Purchasing SDK
    {
        // 已经初始化就不做
        if (IsInitialized())
        {
            // Prevents starting a second UnityPurchasing initialization.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        //商品目录
        foreach (var tempItem in productItems)
        {
            // Every item is registered as Consumable, with the same ID for both stores.
            builder.AddProduct(tempItem.id, ProductType.Consumable, new IDs
                {
                    { tempItem.id, AppleAppStore.Name },
                    { tempItem.id, GooglePlay.Name },
                });
        }
        //添加商品 把每个商品告诉 Unity，Unity SDK 会从 App Store/Google Play 去查询这些商品。
        //参数：商品 ID（builder.AddProduct("xxx", ProductType.XXX, ...)），商品类型,平台 ID（tempItem.id, AppleAppStore.Name）


        UnityPurchasing.Initialize(this, builder);//启动购买系统
    }

    /// <summary>
    /// Both references arrive together in OnInitialized; until then purchases and restores are
    /// refused.
    /// </summary>
    private bool IsInitialized()//检查 Unity 的内购系统是否已经完成初始化
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;

        // 这段代码判断 Unity 内购系统是否完全初始化完成。
        // m_StoreController != null：
        // 检查 商店控制器（IStoreController）是否已经被 Unity 初始化返回。
        // 这个对象是处理所有购买交易的核心接口。
        // m_StoreExtensionProvider != null：
        // 检查 扩展提供器（IExtensionProvider）是否已经加载。
        // 扩展提供器负责提供平台特定功能，比如 iOS 的恢复购买、订阅查询等。

        // m_StoreController
        // 用途: 控制商店交易。
        // 你做的事情: 购买消耗品或非消耗品。
        // 类比: 超市购物车，用来付钱拿商品。

        // m_StoreExtensionProvider
        // 用途: 提供平台特定功能。
        // 你做的事情: iOS 恢复购买、订阅检查。
        // 类比: 超市的服务站，提供额外服务（比如送货、积分服务）
    }



    //5. 发起购买
    void BuyConsumable()
    {
        // 1. Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable);
    }

    void BuyNonConsumable()
    {
        // 2. Buy the non-consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDNonConsumable);
    }


    void BuySubscription()
    {
        // 3. Buy the subscription product using its the general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDSubscription);
    }

    /// <summary>
    /// Public entry point for purchases; productId should be a catalog ID. The result arrives later
    /// through ProcessPurchase or OnPurchaseFailed, never as a return value.
    /// </summary>
    public void BuyProductID(string productId)
    {
        // 如果 Unity 内购系统还没完成初始化（IsInitialized() 返回 false），就不能购买
        // IsInitialized() 会检查两个核心对象：
        // m_StoreController != null → 商店控制器（真正处理购买的接口）
        // m_StoreExtensionProvider != null → 平台扩展（Apple/Google 特定功能）
        // 如果这俩没初始化好，你根本不知道要去哪里查商品，也没法调用支付系统。
        if (IsInitialized())
        {
            // m_StoreController.products.WithID(productId)
            // products 里保存了所有你在初始化时通过 builder.AddProduct() 添加的 商品信息
            // WithID(productId) 按照商品 ID 从 products 里找到对应商品。
            // 这里相当于你告诉 Unity：“我要买哪个 ID 的商品”。
            Product product = m_StoreController.products.WithID(productId);

            // 如果找到了商品，并且商品可购买（有些商品可能暂时不可用）
            if (product != null && product.availableToPurchase)
            {
                // 打印日志，调试用，看看你正在买哪个商品
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                
                // Buy the product, expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                // 这句话 真正触发购买流程
                // 它会调起平台的支付界面（Google Play / App Store）
                // 异步返回结果：要么成功回调 ProcessPurchase(args)，要么失败回调 OnPurchaseFailed
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // An unknown ID and an unavailable product share this log, and no failure callback
                // is raised in either case.
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // Calls made before OnInitialized, or after OnInitializeFailed, end here with no
            // result reported to the caller.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }

        // 整个函数做的流程就是：
        // 检查系统是否准备好（IsInitialized）
        // 找到商品（products.WithID）
        // 检查商品是否可购买（availableToPurchase）
        // 调起购买流程（InitiatePurchase）
        // 等待平台返回结果（ProcessPurchase / OnPurchaseFailed）
    }

    // 6. 恢复购买 
    // 用于 iOS
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        // Apple的设备上使用 iOS
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                // 回调函数
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        //非 Apple 设备（Android、Web）
        //只记录，不操作
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    //7. 初始化成功回调
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // This is the only place that sets the static references; IsInitialized depends on both.
        Debug.Log("OnInitialized: PASS");

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    //8. 初始化失败
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // No retry follows, so the references stay null and every later purchase or restore takes
        // the not-initialized branch.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    //9. 购买成功 
    //购买成功后调用：IAP_Ad.BuySuccess(a.id);
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Linear scan of 22 items (5 coin, 5 dimon, 11 gift, 1 noads); the match is exact and
        // case-sensitive.
        foreach (var tempItem in productItems)
        {
            if (String.Equals(args.purchasedProduct.definition.id, tempItem.id, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

                // The reward is granted before Complete is returned, so the store finishes the
                // transaction only after BuySuccess has run.
                IAP_Ad.BuySuccess(tempItem.id);
                return PurchaseProcessingResult.Complete;
            }
        }

        // 没有找到匹配的商品
        // 可能是商品 ID 配置错误
        // 或者商品不在你定义的列表里
        Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));

        // 即使购买成功，如果商品 ID 不在 productItems 里
        // 游戏里就不会发钻石、道具
        // 也不会触发广告去除
        return PurchaseProcessingResult.Complete;
    }





    // 10. 购买失败
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Reports the general product ID to IAP_Ad, while the log below uses the store-specific
        // ID.
        IAP_Ad.BuyFailed(product.definition.id);

        // 这行代码有两个目的：
        // 记录购买失败的商品
        // 分析原因（失败类型）帮助你调试
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",product.definition.storeSpecificId, failureReason));
    }
}
