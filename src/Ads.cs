/*
 * Drives Unity Ads for the game: Awake publishes the component through the static AdsManger
 * property, restores the ad counter from PlayerPrefs and initializes the SDK. OnGameOver feeds
 * CountAd, which plays the placementId ad once enough games have passed and resets the counter.
 * The shop flow shows the free-coin button only while the btn1placementId ad is ready. A finished
 * ad stores a random reward in addCoinAmount, and GotFreeCoinBtn_Onclick later adds it to the
 * "TotalCredits" PlayerPrefs value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;//开启SDK中广告脚本的使用

[RequireComponent(typeof(Ads))]
public class Ads : MonoBehaviour {
	//获取脚本的引用，使广告获取数据
	public static Ads AdsManger {
		get {
			return _AdsManager;			
		}
	}
	private static Ads _AdsManager;
	void Awake()
	{
		// GetComponent returns this same component, so whichever Ads instance runs Awake last
		// becomes the shared instance.
		_AdsManager = GetComponent<Ads>();
		// The inspector value of adCount is the fallback when no saved count exists yet.
		adCount = PlayerPrefs.GetInt("AdCount",adCount);
		if (Advertisement.isSupported) {
			Advertisement.Initialize(gameId);
		}
	}
	//每隔X局游戏自动播放广告
    [Header("###每隔X局游戏自动播放广告###")]
	public int showAdEvery = 3;
	[Header("###广告位信息###")]
	//自定义位置广告代码
	public string placementId = "rewardedVideo";
	//置于酒馆广告代码
	public string btn1placementId = "btn1rewardedVideo";
	//自定义播放位置的游戏记录
	public int adCount = 0;
	//unity平台Game ID
	private string gameId = "YOUR_UNITY_GAME_ID";
	[Header("###有领取按钮时需要引用的物体###")]

	//领取免费金币按钮
	public GameObject BtnGetFreeCoin;
	//显示领取到XX金币提示面板
	public GameObject PanelGotCoin;
	//文本：领取到XX个金币
	public Text TxtFreeCoinAmount;
	//文本：当前拥有的金币数量
	public Text TxtTotalCoin;
	//随机获得的金币数量
	int addCoinAmount = 0;
	// Use this for initialization
	void Start () {
		Advertisement.Initialize (gameId);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	//从此开始调用广告播放的相关函数

	/// <summary>
	/// 播放广告，弹窗页面，播放超时则跳过
	/// </summary>
	public void ShowAd()
	{
		ShowOptions options = new ShowOptions();
		//设置回调返回值参数
		options.resultCallback = HandleShowResult;
        //输出置于自己制作的按钮上的代码
		Advertisement.Show(placementId, options);
        //已发起广告播放，将广告播放计数设为0，重新开始播放计数
		adCount = 0;
		// The counter is reset and saved right after the ad is requested, before any result
		// arrives, so a failed or skipped ad still restarts the count.
		PlayerPrefs.SetInt("AdCount",adCount);
	}
    //此处判断广告播放结果：当所有广告播放完毕／广告被跳过／连接失败
    private void HandleShowResult(ShowResult result)
	{
        //广告播放完毕 返回结果="finished"输出“Video Completed!!!”
		if (result == ShowResult.Finished)
		{
			Debug.Log("Video Completed!!!");

		}
        //广告被跳过 返回结果="skipped"输出"Video was skipped"
		else if (result == ShowResult.Skipped)
		{
            Debug.LogWarning("Video was skipped");

        }
        //连接失败 返回结果="failed"输出"Video failed to show"
		else if (result == ShowResult.Failed)
		{
            Debug.LogWarning("Video failed to show");
        }
    }
    #region
	//广告播放次数计算逻辑
	public void CountAd()
	{
		// With showAdEvery = 3, the first three calls raise adCount from 0 to 3. The fourth call
		// shows the ad and resets the count to 0, so an ad plays every fourth game over.
		if (adCount<showAdEvery) {
			adCount++;
		} else {
			ShowAd ();
		}
		// This runs after ShowAd too, saving the reset value 0.
		PlayerPrefs.SetInt("AdCount",adCount);
	}
    #endregion
    //到了某个时机后需要播放广告时进行调用
    public void OnGameOver()
	{
		CountAd();
	}

    #region
    //商店按钮点击事件，判断能否获取免费金币
    public void ShopBtn_Onclick()
	{
        //判断广告加载完成情况
        if (Advertisement.IsReady(btn1placementId))
		{
			Debug.Log("进入商店界面，广告加载已完成");
            //商店界面上置于按钮的显示
            BtnGetFreeCoin.SetActive (true);
		}

		else 
		{
			Debug.Log("进入商店界面，广告没有加载好！隐藏免费金币按钮");
            //隐藏商店界面上置于按钮的显示
            BtnGetFreeCoin.SetActive (false);
		}
	}

	/// <summary>
	/// 播放广告获取免费金币
	/// </summary>
	public void GetFreeCoinBtn_Onclick()
	{
		//判断广告加载完成情况
		if (Advertisement.IsReady (btn1placementId)) 
		{
			Debug.Log("点击领取免费金币按钮，广告加载完成，开始播放广告");
			ShowOptions options = new ShowOptions();
			// The reward panel opens only for an ad watched to the end.
			options.resultCallback = result => {
				// The shared handler logs the outcome before the reward check.
				HandleShowResult(result);
				// Random.Range with int bounds excludes the upper bound, so the reward is 45 to 64
				// coins. It waits in addCoinAmount until the collect button is pressed.
				if (result == ShowResult.Finished)
				{
					//显示免费获得金币面板
					PanelGotCoin.SetActive(true);
					//随机获得防故奖励的金币数量
					addCoinAmount = Random.Range(45,65);
					Debug.Log("随机值为："+addCoinAmount+"原金币数量为"+PlayerPrefs.GetInt("TotalCredits"));
					TxtFreeCoinAmount.text = addCoinAmount.ToString();
				}
			};
			Advertisement.Show(btn1placementId, options);
		} 
		else 
		{
			Debug.Log("点击领取免费金币按钮，但广告未加载完成！");
			// The button is hidden so it cannot be pressed again until the shop re-checks
			// readiness.
			BtnGetFreeCoin.SetActive (false);
		}
	}


	/// <summary>
	/// 看完广告后领取金币按钮
	/// </summary>
	public void GotFreeCoinBtn_Onclick()
	{
		//面板隐藏
		PanelGotCoin.SetActive (false);

		//获得游戏中的金币数量
		int toalCoin = PlayerPrefs.GetInt ("TotalCredits");
		//加上广告播放完毕后获得的金币数量
		toalCoin += addCoinAmount;
		Debug.Log("增加"+addCoinAmount+"个金币，之后金币总数量"+toalCoin);
		//写入新的金币数量
		PlayerPrefs.SetInt ("TotalCredits", toalCoin);

		TxtTotalCoin.text = toalCoin .ToString();

		// Readiness is checked again so the button comes back only when another ad can be shown.
		if (Advertisement.IsReady(btn1placementId)) 
		{
			Debug.Log("看过一次广告领过金币后，广告加载已完成");
			BtnGetFreeCoin.SetActive (true);
		}

		else
		{
			Debug.Log("看过一次广告领过金币后，广告没有加载好！隐藏免费金币按钮");
			BtnGetFreeCoin.SetActive (false);
		}
	}
    #endregion
}
