/*
 * Shows a two-slot auction panel and keeps it in step with the server. Start asks for the bid
 * info, and each server reply comes back through onMessageSuccessCallback, which switches on the
 * command. Info and broadcast replies refresh both slots through RefreshBidInfo and drive a
 * once-per-second countdown. A bid click reads the shop id and price from labels beside the button
 * and sends them; the matching reply spawns an effect and deducts diamonds. BidBtn and
 * consumePrice carry the last click's data until that reply arrives, and shopId remembers which
 * shop each slot currently shows.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using warprotocol;
using Common.Audio;

/// <summary>
/// 拍卖
/// </summary>
public class BidUI : GameBehaviour 
{
	/// <summary>
	/// Callback handed to the warning dialog when the countdown ends; it looks up the panel by the
	/// object name "BidUI" and destroys it.
	/// </summary>
	System.Action action = () =>
    {
        Destroy(GameObject.Find("BidUI"));
    };

	private static System.Action ake;

	/// <summary>
	/// Seconds left in the auction, taken from the server's lefttime and counted down by
	/// RemainingTimeTimer.
	/// </summary>
	private int remainingTime;
	/// <summary>
	/// Shop id currently drawn in each slot (index 0 and 1), so RefreshBidInfo rebuilds a slot's
	/// reward details only when its shop changes.
	/// </summary>
	private int[] shopId;

	/// <summary>
	/// Button from the most recent bid click; the bidder reply uses it to place the bid effect.
	/// </summary>
	private GameObject BidBtn;
	/// <summary>
	/// Price read at click time; it is subtracted from the user's diamonds when the bidder reply
	/// succeeds.
	/// </summary>
	private int consumePrice;
	
	void Start() 
	{
		// Allocated before the request goes out, because RefreshBidInfo compares against it; both
		// entries start at 0, so the first refresh draws both slots unless a shop id is 0.
		shopId = new int[2];
		LoadNetWork();
		GameManager.Instance.NetworkManager.SendGetBidInfoReq();
    }

	void OnDestroy()
	{
		BidBtn = null;
		// With no argument this cancels every pending Invoke on this component, including the
		// repeating countdown.
		CancelInvoke();
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// The shop id and price come from hidden sibling labels under the button's parent, which
	/// RefreshBidInfo fills; int.Parse throws if a label is not numeric.
	/// </summary>
	public void OnClick_BidBtn(GameObject go)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
		BidBtn = go;
		int shopid = int.Parse(go.transform.parent.Find("ShopidText").GetComponent<UILabel>().text);
		consumePrice = int.Parse(go.transform.parent.Find("ConsumePriceText").GetComponent<UILabel>().text);
		LoadNetWork();
		GameManager.Instance.NetworkManager.SendParticipationBidReq(shopid, this.consumePrice);
	}
	
	/// <summary>
	/// The panel is not closed here; it is destroyed only when the cancel reply arrives.
	/// </summary>
	public void OnClick_CloseBtn()
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
		LoadNetWork();
		GameManager.Instance.NetworkManager.SendCancelBidReq();
	}

	/// <summary>
	/// Only the first two list entries are used, and callers check Count &gt;= 2. Prices are
	/// rewritten on every call. For example, dynamicprice 500 with Range 50 writes 550 to
	/// ConsumePriceText, which is the amount a click then sends and deducts.
	/// </summary>
	void RefreshBidInfo(List<SCAuctionShop> scAuctionShopList)
	{
        PBAuctionProperty pbAuctionProperty = GameManager.Instance.LocalPBAuctionDictionary[scAuctionShopList[0].shopid];
        transform.Find("FramePanel/BidContents/BidContent1/CurrentPriceText").GetComponent<UILabel>().text = scAuctionShopList[0].dynamicprice.ToString();
        transform.Find("FramePanel/BidContents/BidContent1/ADDPriceRangeText").GetComponent<UILabel>().text = pbAuctionProperty.Range.ToString();
        transform.Find("FramePanel/BidContents/BidContent1/ConsumePriceText").GetComponent<UILabel>().text = (scAuctionShopList[0].dynamicprice + pbAuctionProperty.Range).ToString();

        pbAuctionProperty = GameManager.Instance.LocalPBAuctionDictionary[scAuctionShopList[1].shopid];
        transform.Find("FramePanel/BidContents/BidContent2/CurrentPriceText").GetComponent<UILabel>().text = scAuctionShopList[1].dynamicprice.ToString();
        transform.Find("FramePanel/BidContents/BidContent2/ADDPriceRangeText").GetComponent<UILabel>().text = pbAuctionProperty.Range.ToString();
        transform.Find("FramePanel/BidContents/BidContent2/ConsumePriceText").GetComponent<UILabel>().text = (scAuctionShopList[1].dynamicprice + pbAuctionProperty.Range).ToString();

        // When the top bidder's uid matches the user's, that slot shows the bid state instead of
        // the bid button.
        if (scAuctionShopList[0].uid == GameManager.Instance.UserInfo.uid)
        {
            transform.Find("FramePanel/BidContents/BidContent1/BidBtn").gameObject.SetActive(false);
            transform.Find("FramePanel/BidContents/BidContent1/BidState").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("FramePanel/BidContents/BidContent1/BidBtn").gameObject.SetActive(true);
            transform.Find("FramePanel/BidContents/BidContent1/BidState").gameObject.SetActive(false);
        }
        
        if (scAuctionShopList[1].uid == GameManager.Instance.UserInfo.uid)
        {
            transform.Find("FramePanel/BidContents/BidContent2/BidBtn").gameObject.SetActive(false);
            transform.Find("FramePanel/BidContents/BidContent2/BidState").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("FramePanel/BidContents/BidContent2/BidBtn").gameObject.SetActive(true);
            transform.Find("FramePanel/BidContents/BidContent2/BidState").gameObject.SetActive(false);
        }

        string[] strs = null;
        int id = 0;
        PBItemProperty pbItemProperty = null;
        // Reward is split on ':' into an item id and a count that is shown as "x{count}"; for
        // example "1001:5" gives id 1001 and "x5".
        if (shopId[0] != scAuctionShopList[0].shopid)
        {
            transform.Find("FramePanel/BidContents/BidContent1/ShopidText").GetComponent<UILabel>().text = scAuctionShopList[0].shopid.ToString();
            strs = GameManager.Instance.LocalPBAuctionDictionary[scAuctionShopList[0].shopid].Reward.Split(':');
            id = int.Parse(strs[0]);
            // A missing item ends the whole refresh here: slot 2 is skipped and shopId[0] stays
            // unchanged, so the next refresh tries slot 1 again.
            if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(id))
                return;
            pbItemProperty = GameManager.Instance.LocalPBItemDictionary[id];
			// 英雄
			if (id > 110000 && id < 120000)
			{
				PBGeneralsProperty pbGeneralsProperty = GameManager.Instance.LocalPBGeneralsDictionary[id];
                int hero_title = pbGeneralsProperty.Thetitle;
                Color color = new Color();
                // The gradient is cleared first so that a title-6 gradient from an earlier shop
                // does not carry over.
                transform.Find("FramePanel/BidContents/BidContent1/NameText").GetComponent<UILabel>().applyGradient = false;
				// Thetitle picks the name color: titles 1 to 5 each get a fixed color, 6 gets
				// white with a top and bottom gradient, and anything else gets grey.
				switch (hero_title)
				{
					case 1:
						color = new Color(0.61960787f, 0.9254902f, 0.3647059f, 1f);
						break;
					case 2:
						color = new Color(0.27450982f, 0.76862746f, 1f, 1f);
						break;
					case 3:
						color = new Color(0.89411765f, 0.47843137f, 1f, 1f);
						break;
					case 4:
						color = new Color(1f, 0.69803923f, 0.3764706f, 1f);
						break;
					case 5:
						color = new Color(1f, 0f, 0f, 1f);
						break;
					case 6:
						color = Color.white;
						Color gradientTop = new Color(1.0f, 0f, 0.68235296f, 1.0f);
						Color gradientBottom = new Color(1.0f, 0.972549f, 0f, 1.0f);
                        transform.Find("FramePanel/BidContents/BidContent1/NameText").GetComponent<UILabel>().applyGradient = true;
                        transform.Find("FramePanel/BidContents/BidContent1/NameText").GetComponent<UILabel>().gradientTop = gradientTop;
                        transform.Find("FramePanel/BidContents/BidContent1/NameText").GetComponent<UILabel>().gradientBottom = gradientBottom;
						break;
					default:
						color = new Color(0.68f, 0.68f, 0.68f, 1f); 
						break;
				}
                transform.Find("FramePanel/BidContents/BidContent1/HeroIcon").gameObject.SetActive(true);
                transform.Find("FramePanel/BidContents/BidContent1/ItemIcon").gameObject.SetActive(false);
                transform.Find("FramePanel/BidContents/BidContent1/Quality").gameObject.SetActive(true);
                transform.Find("FramePanel/BidContents/BidContent1/HeroIcon").GetComponent<UISprite>().spriteName = pbGeneralsProperty.Resources.ToString();
                transform.Find("FramePanel/BidContents/BidContent1/NameText").GetComponent<UILabel>().text = pbGeneralsProperty.Name;
                transform.Find("FramePanel/BidContents/BidContent1/NameText").GetComponent<UILabel>().color = color;
                transform.Find("FramePanel/BidContents/BidContent1/NameText").GetComponent<UILabel>().effectColor = new Color(0f, 0f, 0f, 0.23529412f);
                // The border sprite name is 200306 plus the title, so title 3 gives "200309".
                transform.Find("FramePanel/BidContents/BidContent1/HeroIcon/HeroIconBord").GetComponent<UISprite>().spriteName = (200306 + pbGeneralsProperty.Thetitle).ToString();
                transform.Find("FramePanel/BidContents/BidContent1/NumText").GetComponent<UILabel>().text = string.Format("x{0}", strs[1]);
                transform.Find("FramePanel/BidContents/BidContent1/Quality").GetComponent<UISprite>().spriteName = string.Format("quality{0}", pbGeneralsProperty.quality);
                transform.Find("FramePanel/BidContents/BidContent1/DescribeText").GetComponent<UILabel>().text = pbGeneralsProperty.Description;
			}
			else
			{
                transform.Find("FramePanel/BidContents/BidContent1/HeroIcon").gameObject.SetActive(false);
                transform.Find("FramePanel/BidContents/BidContent1/ItemIcon").gameObject.SetActive(true);
                transform.Find("FramePanel/BidContents/BidContent1/Quality").gameObject.SetActive(false);
                transform.Find("FramePanel/BidContents/BidContent1/ItemIcon").GetComponent<UISprite>().spriteName = pbItemProperty.Icon;
                transform.Find("FramePanel/BidContents/BidContent1/NameText").GetComponent<UILabel>().text = pbItemProperty.Name;
                transform.Find("FramePanel/BidContents/BidContent1/NumText").GetComponent<UILabel>().text = string.Format("x{0}", strs[1]);                    
                transform.Find("FramePanel/BidContents/BidContent1/DescribeText").GetComponent<UILabel>().text = pbItemProperty.Description;
			}
            // Recorded only after the slot has been drawn, so an early return leaves it ready to
            // be redrawn.
            shopId[0] = scAuctionShopList[0].shopid;
        }

        // Same steps as slot 1, applied to the BidContent2 paths.
        if (shopId[1] != scAuctionShopList[1].shopid)
        {
            transform.Find("FramePanel/BidContents/BidContent2/ShopidText").GetComponent<UILabel>().text = scAuctionShopList[1].shopid.ToString();
            strs = GameManager.Instance.LocalPBAuctionDictionary[scAuctionShopList[1].shopid].Reward.Split(':');
            id = int.Parse(strs[0]);
            // Unlike slot 1, there is no ContainsKey check on this lookup.
            pbItemProperty = GameManager.Instance.LocalPBItemDictionary[id];
			// 英雄
			if (id > 110000 && id < 120000)
			{
				PBGeneralsProperty pbGeneralsProperty = GameManager.Instance.LocalPBGeneralsDictionary[id];
                int hero_title = pbGeneralsProperty.Thetitle;
                Color color = new Color();
                transform.Find("FramePanel/BidContents/BidContent2/NameText").GetComponent<UILabel>().applyGradient = false;
				switch (hero_title)
				{
					case 1:
						color = new Color(0.61960787f, 0.9254902f, 0.3647059f, 1f);
						break;
					case 2:
						color = new Color(0.27450982f, 0.76862746f, 1f, 1f);
						break;
					case 3:
						color = new Color(0.89411765f, 0.47843137f, 1f, 1f);
						break;
					case 4:
						color = new Color(1f, 0.69803923f, 0.3764706f, 1f);
						break;
					case 5:
						color = new Color(1f, 0f, 0f, 1f);
						break;
					case 6:
						color = Color.white;
						Color gradientTop = new Color(1.0f, 0f, 0.68235296f, 1.0f);
						Color gradientBottom = new Color(1.0f, 0.972549f, 0f, 1.0f);
                        transform.Find("FramePanel/BidContents/BidContent2/NameText").GetComponent<UILabel>().applyGradient = true;
                        transform.Find("FramePanel/BidContents/BidContent2/NameText").GetComponent<UILabel>().gradientTop = gradientTop;
                        transform.Find("FramePanel/BidContents/BidContent2/NameText").GetComponent<UILabel>().gradientBottom = gradientBottom;
						break;
					default:
						color = new Color(0.68f, 0.68f, 0.68f, 1f); 
						break;
				}
                transform.Find("FramePanel/BidContents/BidContent2/HeroIcon").gameObject.SetActive(true);
                transform.Find("FramePanel/BidContents/BidContent2/ItemIcon").gameObject.SetActive(false);
                transform.Find("FramePanel/BidContents/BidContent2/Quality").gameObject.SetActive(true);
                transform.Find("FramePanel/BidContents/BidContent2/HeroIcon").GetComponent<UISprite>().spriteName = pbGeneralsProperty.Resources.ToString();
                transform.Find("FramePanel/BidContents/BidContent2/NameText").GetComponent<UILabel>().text = pbGeneralsProperty.Name;
                transform.Find("FramePanel/BidContents/BidContent2/NameText").GetComponent<UILabel>().color = color;
                transform.Find("FramePanel/BidContents/BidContent2/NameText").GetComponent<UILabel>().effectColor = new Color(0f, 0f, 0f, 0.23529412f);
				transform.Find("FramePanel/BidContents/BidContent2/HeroIcon/HeroIconBord").GetComponent<UISprite>().spriteName = (200306 + pbGeneralsProperty.Thetitle).ToString();
                transform.Find("FramePanel/BidContents/BidContent2/NumText").GetComponent<UILabel>().text = string.Format("x{0}", strs[1]);
                transform.Find("FramePanel/BidContents/BidContent2/Quality").GetComponent<UISprite>().spriteName = string.Format("quality{0}", pbGeneralsProperty.quality);
                transform.Find("FramePanel/BidContents/BidContent2/DescribeText").GetComponent<UILabel>().text = pbGeneralsProperty.Description;
			}
			else
			{
                transform.Find("FramePanel/BidContents/BidContent2/HeroIcon").gameObject.SetActive(false);
                transform.Find("FramePanel/BidContents/BidContent2/ItemIcon").gameObject.SetActive(true);
                transform.Find("FramePanel/BidContents/BidContent2/Quality").gameObject.SetActive(false);
                transform.Find("FramePanel/BidContents/BidContent2/ItemIcon").GetComponent<UISprite>().spriteName = pbItemProperty.Icon;
                transform.Find("FramePanel/BidContents/BidContent2/NameText").GetComponent<UILabel>().text = (pbItemProperty.Name);
                transform.Find("FramePanel/BidContents/BidContent2/NumText").GetComponent<UILabel>().text = string.Format("x{0}", strs[1]);
                transform.Find("FramePanel/BidContents/BidContent2/DescribeText").GetComponent<UILabel>().text=(pbItemProperty.Description);
			}
            
            shopId[1] = scAuctionShopList[1].shopid;
        }
	}

    /// <summary>
    /// Dispatches successful server replies on packet.head.cmd; commands not listed here are
    /// ignored.
    /// </summary>
    protected override void onMessageSuccessCallback(SCPackage packet)
    {
		switch (packet.head.cmd)
		{
			// 拍卖信息
			case CS_CMD.CS_REQ_CMD_AUCTION_REQ:
				// Each info reply sets the time and starts InvokeRepeating, which runs at once and
				// then every second.
				remainingTime = packet.body.auctionrsp.auctionbroadcast.lefttime;
				InvokeRepeating("RemainingTimeTimer", 0f, 1f);

				// With fewer than two shops, only the countdown is updated.
				if (packet.body.auctionrsp.auctionbroadcast.shop.Count >= 2)
				{
					RefreshBidInfo(packet.body.auctionrsp.auctionbroadcast.shop);
				}
				break;

			//拍卖场广播
			case CS_CMD.CS_REQ_CMD_AUCTION_BROADCAST:
                // The broadcast resets the time the running countdown counts from. When it reaches
                // 0, that value is stored in BidBtnOnOff and the main city's bid button check
                // runs.
                remainingTime = packet.body.auctionrsp.auctionbroadcast.lefttime;
                if (remainingTime == 0)
                {
                    GameManager.Instance.BidBtnOnOff = remainingTime;
                    MainCityManarge.Instance.BidBtnJudge();
                }
				if (packet.body.auctionrsp.auctionbroadcast.shop.Count >= 2)
				{
					RefreshBidInfo(packet.body.auctionrsp.auctionbroadcast.shop);
				}
				break;

			//参加拍卖
			case CS_CMD.CS_REQ_CMD_BIDDER_REQ:
				// The effect is parented under the clicked button's parent at the button's local
				// position, which relies on BidBtn having been set by OnClick_BidBtn.
				Transform bidEffectPrefab = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.BidEffect], BidBtn.transform.parent).transform;
				bidEffectPrefab.transform.localPosition = BidBtn.transform.localPosition;
				// 消耗钻石
				GameManager.Instance.UserInfo.diamond -= consumePrice;
				break;

			//撤销拍卖
			case CS_CMD.CS_REQ_CMD_AUCTION_CANCEL_REQ:
				// Destroying the panel triggers OnDestroy, which stops the countdown.
				Destroy(gameObject);
				break;
			default:
				break;
		}
    }

	//倒计时
	private void RemainingTimeTimer()
	{
		// Shows the value and then decrements it: at 3 it shows 3 and leaves 2, and at 1 it shows
		// 1 and leaves 0, which ends the countdown.
		UILabel remainingTime_text = transform.Find("FramePanel/Top/RemainingTimeText").GetComponent<UILabel>();

		remainingTime_text.text = MainCityManarge.TimeFormat(remainingTime--, true);

		if (remainingTime <= 0)
		{
			// Stops the repeat and opens the end-of-auction warning, whose OK runs action to
			// destroy the panel.
			if (IsInvoking("RemainingTimeTimer"))
				CancelInvoke("RemainingTimeTimer");
            GameTool.Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.txtBiDuEnd), action);
        }
        remainingTime_text = null;
	}
}
