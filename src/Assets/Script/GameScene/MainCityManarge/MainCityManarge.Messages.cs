/*
 * Applies each successful server response to the main city screen, choosing a branch by
 * packet.head.cmd: building upgrades, finishes and speed-ups, gold and food collection, team and
 * beast invite popups, key-code, online-gift, share and emperor rewards, the stronghold battle
 * panel and the auction panel. Many branches read no request data from the packet. They rely on
 * fields set before the request was sent, such as buildingTypeText, isCancelUpgradeFlags,
 * isCoinUpgrade, upgradeConsume and emperorAwardId, to know which building or action the reply is
 * for. Player counters in GameManager.Instance.UserInfo are changed here on the client. Follow-up
 * work is scheduled by method name through Invoke and InvokeRepeating.
 */
using GameData;
using GameTool;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using warprotocol;

public partial class MainCityManarge : GameBehaviour
{
	/// <summary>
	/// Runs once per successful reply; a command with no branch here is ignored.
	/// </summary>
	protected override void onMessageSuccessCallback(SCPackage packet)
	{
		if (packet.head.cmd == CS_CMD.CS_REQ_CMD_CITY_UP_LV_REQ)
		{
			// buildingTypeText holds the building type set when the request was sent (1 to 5). Any
			// other value falls through every case and changes nothing.
			switch (buildingTypeText)
			{
			case 1:
				// A cancelled upgrade ends here. The flag is cleared, the progress bar is hidden,
				// Uptime is set to 0 and RestorationUpgradeConsume is called, so nothing below
				// runs.
				if (isCancelUpgradeFlags)
				{
					isUpgradeMainCity = false;
					MainCity.transform.Find("MainCityUpgradeBar").gameObject.SetActive(false);
					GameManager.Instance.BuildingDictionary[1].Uptime = 0;
					RestorationUpgradeConsume();
					break;
				}
				// Unity's Destroy takes effect only at the end of the frame, so the gem path below
				// can still read the price label from this panel.
				Destroy(MainCityUpgradeUI);
				// A coin upgrade is timed: it shows the bar and stores NowTime as Uptime, which
				// marks when the upgrade started.
				if (isCoinUpgrade)
				{
					MainCity.transform.Find("MainCityUpgradeBar").gameObject.SetActive(true);
					GameManager.Instance.BuildingDictionary[1].Uptime = GameManager.Instance.NowTime;
					isUpgradeMainCity = true;
					break;
				}
				// A gem upgrade takes its price from the panel's label text, so int.Parse throws
				// if that text is not a plain number. The balance is clamped at zero: 30 diamonds
				// and a price of 50 give -20, which is stored as 0.
				GameManager.Instance.UserInfo.diamond -= int.Parse(MainCityUpgradeUI.transform.Find("GemUpgradeBtn/PriceText").GetComponent<UILabel>().text);
				if (GameManager.Instance.UserInfo.diamond < 0)
				{
					GameManager.Instance.UserInfo.diamond = 0;
				}
				// A gem upgrade completes at once instead of starting a timer.
				BuildingUpgradeFinish(1);
				break;
			// Same three paths as case 1, using the CityDefence objects and building 2.
			case 2:
				if (isCancelUpgradeFlags)
				{
					isUpgradeCityDefence = false;
					CityDefence.transform.Find("CityDefenceUpgradeBar").gameObject.SetActive(false);
					GameManager.Instance.BuildingDictionary[2].Uptime = 0;
					RestorationUpgradeConsume();
					break;
				}
				Destroy(CityDefenceUpgradeUI);

				if (isCoinUpgrade)
				{
					CityDefence.transform.Find("CityDefenceUpgradeBar").gameObject.SetActive(true);
					GameManager.Instance.BuildingDictionary[2].Uptime = GameManager.Instance.NowTime;
					isUpgradeCityDefence = true;
					break;
				}
				GameManager.Instance.UserInfo.diamond -= int.Parse(CityDefenceUpgradeUI.transform.Find("GemUpgradeBtn/PriceText").GetComponent<UILabel>().text);
				if (GameManager.Instance.UserInfo.diamond < 0)
				{
					GameManager.Instance.UserInfo.diamond = 0;
				}
				BuildingUpgradeFinish(2);
				break;
			// Same three paths as case 1, using the Barracks objects and building 3.
			case 3:
				if (isCancelUpgradeFlags)
				{
					isUpgradeBarracks = false;
					Barracks.transform.Find("BarracksUpgradeBar").gameObject.SetActive(false);
					GameManager.Instance.BuildingDictionary[3].Uptime = 0;
					RestorationUpgradeConsume();
					break;
				}
				Destroy(BarracksUpgradeUI);
				if (isCoinUpgrade)
				{
					Barracks.transform.Find("BarracksUpgradeBar").gameObject.SetActive(true);
					GameManager.Instance.BuildingDictionary[3].Uptime = GameManager.Instance.NowTime;
					isUpgradeBarracks = true;
					break;
				}
				GameManager.Instance.UserInfo.diamond -= int.Parse(BarracksUpgradeUI.transform.Find("GemUpgradeBtn/PriceText").GetComponent<UILabel>().text);
				if (GameManager.Instance.UserInfo.diamond < 0)
				{
					GameManager.Instance.UserInfo.diamond = 0;
				}
				BuildingUpgradeFinish(3);
				break;
			// Same three paths as case 1, using the GoldOre objects and building 4.
			case 4:
				if (isCancelUpgradeFlags)
				{
					isUpgradeGoldOre = false;
					GoldOre.transform.Find("GoldOreUpgradeBar").gameObject.SetActive(false);
					GameManager.Instance.BuildingDictionary[4].Uptime = 0;
					RestorationUpgradeConsume();
					break;
				}
				Destroy(GoldOreUpgradeUI);
				if (isCoinUpgrade)
				{
					GoldOre.transform.Find("GoldOreUpgradeBar").gameObject.SetActive(true);
					GameManager.Instance.BuildingDictionary[4].Uptime = GameManager.Instance.NowTime;
					isUpgradeGoldOre = true;
					break;
				}
				GameManager.Instance.UserInfo.diamond -= int.Parse(GoldOreUpgradeUI.transform.Find("GemUpgradeBtn/PriceText").GetComponent<UILabel>().text);
				if (GameManager.Instance.UserInfo.diamond < 0)
				{
					GameManager.Instance.UserInfo.diamond = 0;
				}
				BuildingUpgradeFinish(4);
				break;
			// Same three paths as case 1, using the Granary objects and building 5.
			case 5:
				if (isCancelUpgradeFlags)
				{
					isUpgradeGranary = false;
					Granary.transform.Find("GranaryUpgradeBar").gameObject.SetActive(false);
					GameManager.Instance.BuildingDictionary[5].Uptime = 0;
					RestorationUpgradeConsume();
					break;
				}
				Destroy(GranaryUpgradeUI);
				if (isCoinUpgrade)
				{
					Granary.transform.Find("GranaryUpgradeBar").gameObject.SetActive(true);
					GameManager.Instance.BuildingDictionary[5].Uptime = GameManager.Instance.NowTime;
					isUpgradeGranary = true;
					break;
				}
				GameManager.Instance.UserInfo.diamond -= int.Parse(GranaryUpgradeUI.transform.Find("GemUpgradeBtn/PriceText").GetComponent<UILabel>().text);
				if (GameManager.Instance.UserInfo.diamond < 0)
				{
					GameManager.Instance.UserInfo.diamond = 0;
				}
				BuildingUpgradeFinish(5);
				break;
			}
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_CITY_UP_FINISH_REQ)
		{
			// When several upgrades finish together, their building types are queued and each
			// reply finishes the entry at UpgradeFinishQueueIndex, so replies must arrive in queue
			// order. Example: with queue [1, 4] and index 0, the first reply finishes 1 and sets
			// the index to 1. The second finishes 4, sets it to 2 and clears the list.
			if (UpgradeFinishQueue.Count > 0)
			{
				BuildingUpgradeFinish(UpgradeFinishQueue[UpgradeFinishQueueIndex]);
				UpgradeFinishQueueIndex += 1;
				if (UpgradeFinishQueueIndex >= UpgradeFinishQueue.Count)
				{
					UpgradeFinishQueue.Clear();
				}
			}
			else
			{
				// With no queue, the reply finishes the single building named in buildingTypeText.
				BuildingUpgradeFinish(buildingTypeText);
			}
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_CITY_SPEED_REQ)
		{
			// The speed-up cost in upgradeConsume is taken from diamonds, with the balance clamped
			// at zero.
			GameManager.Instance.UserInfo.diamond -= upgradeConsume;
			if (GameManager.Instance.UserInfo.diamond < 0)
			{
				GameManager.Instance.UserInfo.diamond = 0;
			}
			// buildingTypeText is overwritten with the sped-up building so that it and later
			// handlers refer to the same building.
			buildingTypeText = ImmediatelyUpgrade_buildingTypeText;
			BuildingUpgradeFinish(buildingTypeText);
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_CITY_COLLECT_REQ)
		{
			// Only the gold ore (4) and the granary (5) can be collected; other types do nothing.
			switch (buildingTypeText)
			{
			case 4:
				// Collecttime is reset to now, which starts the next production period from this
				// moment.
				GameManager.Instance.BuildingDictionary[4].Collecttime = GameManager.Instance.NowTime;
				// The harvest handle is hidden and its collider turned off so it cannot be tapped
				// again before the delayed call runs.
				GoldOre.transform.Find("Handle").gameObject.SetActive(false);
				GoldOre.transform.Find("Handle/GoldOreHarvestBtn").GetComponent<BoxCollider>().enabled = false;
				GoldOre.transform.Find("Handle/GoldOreHarvestBtn/Icon").GetComponent<UISprite>().spriteName = "200297";
				// The delay is 100 / Produce seconds, from the building's local config entry.
				// Example: Produce 50 gives 1 / 0.5 = 2 seconds before DelayedHarvestCoin runs.
				Invoke("DelayedHarvestCoin", 1f / (GameManager.Instance.LocalBuildingDictionary[GameManager.Instance.BuildingDictionary[4].Id].Produce / 100f));
				// The amount comes from the server reply, not from a local calculation.
				GameManager.Instance.UserInfo.gold += packet.body.cityOpReq.citycollect.num;
				// The collected amount floats over the building. Each tween is enabled and reset
				// to its start so the animation replays on every collection.
				GoldOre.transform.Find("BuildingTypeText/Num").GetComponent<UILabel>().text = packet.body.cityOpReq.citycollect.num + "";
				GoldOre.transform.Find("BuildingTypeText/Num").GetComponent<TweenAlpha>().enabled = true;
				GoldOre.transform.Find("BuildingTypeText/Num").GetComponent<TweenAlpha>().ResetToBeginning();
				GoldOre.transform.Find("BuildingTypeText/Num").GetComponent<TweenPosition>().enabled = true;
				GoldOre.transform.Find("BuildingTypeText/Num").GetComponent<TweenPosition>().ResetToBeginning();
				GoldOre.transform.Find("BuildingTypeText/Num").GetComponent<TweenScale>().enabled = true;
				GoldOre.transform.Find("BuildingTypeText/Num").GetComponent<TweenScale>().ResetToBeginning();

				// The same amount is reported to the channel profiler.
				ChannelManager.Instance.profilerTool.GiveCoinBonus(packet.body.cityOpReq.citycollect.num);

				break;
			case 5:
				// Same flow as the gold ore case, adding food and scheduling DelayedHarvestFoot.
				GameManager.Instance.BuildingDictionary[5].Collecttime = GameManager.Instance.NowTime;
				Granary.transform.Find("Handle").gameObject.SetActive(false);
				Granary.transform.Find("Handle/GranaryHarvestBtn").GetComponent<BoxCollider>().enabled = false;
				Granary.transform.Find("Handle/GranaryHarvestBtn/Icon").GetComponent<UISprite>().spriteName = "200298";
				Invoke("DelayedHarvestFoot", 1f / (GameManager.Instance.LocalBuildingDictionary[GameManager.Instance.BuildingDictionary[5].Id].Produce / 100f));
				GameManager.Instance.UserInfo.food += packet.body.cityOpReq.citycollect.num;
				Granary.transform.Find("BuildingTypeText/Num").GetComponent<UILabel>().text = packet.body.cityOpReq.citycollect.num + "";
				Granary.transform.Find("BuildingTypeText/Num").GetComponent<TweenAlpha>().enabled = true;
				Granary.transform.Find("BuildingTypeText/Num").GetComponent<TweenAlpha>().ResetToBeginning();
				Granary.transform.Find("BuildingTypeText/Num").GetComponent<TweenPosition>().enabled = true;
				Granary.transform.Find("BuildingTypeText/Num").GetComponent<TweenPosition>().ResetToBeginning();
				Granary.transform.Find("BuildingTypeText/Num").GetComponent<TweenScale>().enabled = true;
				Granary.transform.Find("BuildingTypeText/Num").GetComponent<TweenScale>().ResetToBeginning();

				ChannelManager.Instance.profilerTool.GiveFoodBonus(packet.body.cityOpReq.citycollect.num);

				break;
			}
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_TEAM_INVITE_PUSH)
		{
			// The room and inviter are stored so a later accept or decline can name them.
			inviterRoomid = packet.body.teamoprsq.invitepush.roomid;
			inviterUid = (int)packet.body.teamoprsq.invitepush.inviter;
			BottomGroup.Find("CopyTeamInviteUI/Content").GetComponent<UILabel>().text = string.Format("你的好友{0}邀請你加入隊伍", packet.body.teamoprsq.invitepush.invitername);
			BottomGroup.Find("CopyTeamInviteUI").gameObject.SetActive(true);
			// The two invite popups can be open together. Whichever opens second is placed at y
			// -90 when the other is visible, otherwise at y 90, so they do not overlap.
			if (BottomGroup.Find("HolyBeastInviteUI").gameObject.activeSelf)
			{
				BottomGroup.Find("CopyTeamInviteUI").localPosition = new Vector2(BottomGroup.Find("CopyTeamInviteUI").localPosition.x, -90f);
			}
			else
			{
				BottomGroup.Find("CopyTeamInviteUI").localPosition = new Vector2(BottomGroup.Find("CopyTeamInviteUI").localPosition.x, 90f);
			}
			// The tween's target is the popup's current scale. Resetting it then replays the
			// pop-in from the tween's start value up to that size.
			BottomGroup.Find("CopyTeamInviteUI").GetComponent<TweenScale>().to = BottomGroup.Find("CopyTeamInviteUI").localScale;
			BottomGroup.Find("CopyTeamInviteUI").GetComponent<TweenScale>().enabled = true;
			BottomGroup.Find("CopyTeamInviteUI").GetComponent<TweenScale>().ResetToBeginning();
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_TEAM_INVITE_ASK_REQ)
		{
			// The invite popup is hidden once the answer has been accepted by the server.
			BottomGroup.Find("CopyTeamInviteUI").gameObject.SetActive(false);
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_MONSTER_INFO_SHARE_PUSH)
		{
			SCMonsterInfo scMonsterInfo = packet.body.actorList.baseInfo.playerinfo.monsterinfo;
			// The sharing player's id is kept for when the beast invite is answered.
			playerid = scMonsterInfo.playerid;
			BottomGroup.Find("HolyBeastInviteUI").gameObject.SetActive(true);
			if (BottomGroup.Find("CopyTeamInviteUI").gameObject.activeSelf)
			{
				BottomGroup.Find("HolyBeastInviteUI").localPosition = new Vector2(BottomGroup.Find("HolyBeastInviteUI").localPosition.x, -90f);
			}
			else
			{
				BottomGroup.Find("HolyBeastInviteUI").localPosition = new Vector2(BottomGroup.Find("HolyBeastInviteUI").localPosition.x, 90f);
			}
			BottomGroup.Find("HolyBeastInviteUI").GetComponent<TweenScale>().to = BottomGroup.Find("CopyTeamInviteUI").localScale;
			BottomGroup.Find("HolyBeastInviteUI").GetComponent<TweenScale>().enabled = true;
			BottomGroup.Find("HolyBeastInviteUI").GetComponent<TweenScale>().ResetToBeginning();
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_TEAM_ROOM_INFO_PUSH)
		{
			// The team manager is created under this object. isOpenRoomMode must be set before
			// EnterRoom, which receives the player, owner, remaining time and copy id from the
			// push.
			GameObject obj = LoadPrefab(RESOURCES_LOAD_PREFABS.CopyTeamManager, gameObject);
			obj.GetComponent<CopyTeamManager>().isOpenRoomMode = true;
			obj.GetComponent<CopyTeamManager>().EnterRoom(packet.body.teamoprsq.inroomrsq.oneplayer, packet.body.teamoprsq.inroomrsq.ownerid, packet.body.teamoprsq.inroomrsq.lefttime, packet.body.teamoprsq.inroomrsq.copyid);
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_SET_NAME)
		{
			// The name change succeeded, so it is applied locally through SetName.
			SetName();
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_KEY_CODE_REQ)
		{
			// The gift-code panel is closed and a reward panel opens, with its close button wired
			// to ClickButton.
			Destroy(CashGiftBagUI);
			GameObject obj = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Reward], transform);
			UIEventListener.Get(obj.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
			List<OneItem> list = packet.body.keyoprsq.oneitem;
			// Items are centred in a row 140 units apart, starting at -(count - 1) * 70. Example:
			// 3 items sit at -140, 0 and 140; a single item sits at 0.
			int num = (list.Count - 1) * -70;
			foreach (OneItem item in list)
			{
				int id = item.id;
				int reward = item.num;
				GameObject obj2 = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardItem], obj.transform);
				// Every granted id must exist in the local item table, or the dictionary lookup
				// throws.
				var pbItemDictionaryValue = GameManager.Instance.LocalPBItemDictionary[id];
				obj2.name = "RewardItem";
				obj2.transform.Find("NameText").GetComponent<UILabel>().text = pbItemDictionaryValue.Name;
				obj2.transform.Find("NumText").GetComponent<UILabel>().text = reward + "";
				obj2.transform.Find("Icon").GetComponent<UISprite>().spriteName = pbItemDictionaryValue.Icon;
				// Ids 1, 2, 5 and 6 go straight into gold, diamond, exp and food. Exp also
				// recomputes level and nextExp from the new total through LvByExp.
				if (id == 1)
				{
					GameManager.Instance.UserInfo.gold += reward;
				}
				else if (id == 2)
				{
					GameManager.Instance.UserInfo.diamond += reward;
				}
				else if (id == 5)
				{
					GameManager.Instance.UserInfo.exp += reward;
					PBUser pbUser = GameManager.Instance.UserInfo;
					int nextExp = 0;
					pbUser.lv = GameManager.Instance.LvByExp(pbUser.exp, ref nextExp, "UserExp");
					pbUser.nextExp = nextExp;
				}
				else if (id == 6)
				{
					GameManager.Instance.UserInfo.food += reward;
				}
				else if (id >= 151001 && id <= 158006)
				{
					int[] item2 = { id, reward };
					ExtraHelper.PutItem(item2);
				}
				else
				{
					GameManager.Instance.InstantaItem(id, reward);
				}
				obj2.transform.localPosition = new Vector2(num, 0);
				num += 140;
			}
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_ACTIVITY_ONLINE_REQ)
		{
			// The current gift tier is chosen by onlinegiftflag. Its item field is a '|' list of
			// "id:count" entries, and the server's index picks one of them. Its reward field
			// always uses the first entry. Example: "1001:5" gives key 1001 and amount "5".
			OnlineGiftRewards = new List<OneItem>();
			string text = GameManager.Instance.LocalPBOnlineGiftictionary[GameManager.Instance.UserInfo.onlinegiftflag].item.Split('|')[packet.body.activityrsq.iteminfo.index];
			int key = int.Parse(text.Substring(0, text.IndexOf(':')));
			string reward = text.Substring(text.IndexOf(':') + 1);
			string text2 = GameManager.Instance.LocalPBOnlineGiftictionary[GameManager.Instance.UserInfo.onlinegiftflag].reward.Split('|')[0];
			int key2 = int.Parse(text2.Substring(0, text2.IndexOf(':')));
			string num= text2.Substring(text2.IndexOf(':') + 1);
			// An id found in the generals table is shown as a hero reward, not added as an item.
			if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(key))
			{
				OnlineGiftRewardHeroIds[0] = key;
				SetHeroReward(key, 1);
			}
			else
			{
				OneItem oneItem = new OneItem();
				oneItem.id = key;
				oneItem.num = int.Parse(reward);
				OnlineGiftRewards.Add(oneItem);
			}
			if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(key2))
			{
				OnlineGiftRewardHeroIds[1] = key2;
				// The second reward shows as a hero only when the first became an item. If both
				// are heroes, only the first SetHeroReward call is made here.
				if (OnlineGiftRewards.Count > 0)
				{
					SetHeroReward(key2, 2);
				}
			}
			else
			{
				OneItem oneItem2 = new OneItem();
				oneItem2.id = key2;
				oneItem2.num = int.Parse(num);
				OnlineGiftRewards.Add(oneItem2);
			}
			// When both rewards are items, they are shown together in one item popup.
			if (OnlineGiftRewards.Count == 2)
			{
				SetItemReward(OnlineGiftRewards, LanguageMgr.Get(R.Strings.txtOnlineJL));
			}
			// The button's click, colour and scale components are switched off, and its glow
			// effect children are destroyed, so it cannot be claimed again right away.
			FootGroup.Find("rightBtn/OnlineGiftBtn").GetComponent<UIButton>().enabled = false;
			FootGroup.Find("rightBtn/OnlineGiftBtn").GetComponent<UIButtonColor>().enabled = false;
			FootGroup.Find("rightBtn/OnlineGiftBtn").GetComponent<UIButtonScale>().enabled = false;
			// Destroying children during this loop works because Destroy is deferred to the end of
			// the frame.
			foreach (Transform item in FootGroup.Find("rightBtn/OnlineGiftBtn"))
			{
				if (item.name == "OnlineGiftEffect")
				{
					Destroy(item.gameObject);
				}
			}
			// The tier advances. If a next tier exists, its countdown ends at spacetime plus
			// NowTime, a one-second timer starts and the icon's rotation stops. If not, the button
			// is removed.
			GameManager.Instance.UserInfo.onlinegiftflag++;
			if (GameManager.Instance.LocalPBOnlineGiftictionary.ContainsKey(GameManager.Instance.UserInfo.onlinegiftflag))
			{
				GameManager.Instance.OnlineGiftTime = GameManager.Instance.LocalPBOnlineGiftictionary[GameManager.Instance.UserInfo.onlinegiftflag].spacetime + GameManager.Instance.NowTime;
				InvokeRepeating("OnlineGiftTimer", 0, 1f);
				FootGroup.Find("rightBtn/OnlineGiftBtn/Icon").GetComponent<TweenRotation>().enabled = false;
				FootGroup.Find("rightBtn/OnlineGiftBtn/Icon").localRotation = Quaternion.Euler(Vector3.zero);
			}
			else
			{
				Destroy(FootGroup.Find("rightBtn/OnlineGiftBtn").gameObject);
			}
			// The activity group refreshes after 0.2 seconds, once the button changes above have
			// taken effect.
			Invoke("RefreshActivityGroupState", 0.2f);
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_POINT_WIN_REQ)
		{
			// The stronghold battle panel is built first so both the empty and filled replies can
			// fill it.
			StrongholdBattleUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.StrongholdBattleUI], transform);
			UIEventListener.Get(StrongholdBattleUI.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
			// MeleePlayGroupCloseAnim repeats every 0.005 seconds, so in practice it runs about
			// once per frame.
			InvokeRepeating("MeleePlayGroupCloseAnim", 0, 0.005f);
			// A reply with no body means no army holds the stronghold, recorded as army id 0.
			if (packet.body == null)
			{
				StrongholdManager.HoldStrongholdArmyid = 0;
				MakeStrongholdItemList();
			}
			else
			{
				// Only the first winner entry is read, for the reward list, army id and army name.
				SCPointWinListRsq[] winlistrsqList = packet.body.pointrsq.winlistrsq;
				StrongholdManager.RewardinfoList = winlistrsqList[0].rewardinfo;
				Debug.LogError(winlistrsqList[0].armyid + "赢得军团列表" + winlistrsqList[0].rewardinfo.Count);
				StrongholdManager.HoldStrongholdArmyid = winlistrsqList[0].armyid;
				StrongholdManager.HoldStrongholdArmyName = winlistrsqList[0].armyname;
				MakeStrongholdItemList();
			}
			// Opening windows are sorted by optime, ascending. The first with optime above zero
			// that passes JudgeWeek sets openTime and edtime and shows the top timer. The
			// IsInvoking check keeps the one-second timer from being started twice.
			List<PBStrongOpenProperty> list2 = GameManager.Instance.localPBStrongOpen.StrongOpenList.OrderBy((PBStrongOpenProperty p) => p.optime).ToList();
			foreach (PBStrongOpenProperty item2 in list2)
			{
				string msg = string.Empty;
				if (item2.optime > 0 && JudgeWeek(item2.openlimit, ref msg))
				{
					openTime = item2.optime;
					edtime = item2.edtime;
					if (!StrongholdBattleUI.transform.Find("TopTimer").gameObject.activeSelf)
					{
						StrongholdBattleUI.transform.Find("TopTimer").gameObject.SetActive(true);
					}
					if (!IsInvoking("StrongholdBattleUITimer"))
					{
						InvokeRepeating("StrongholdBattleUITimer", 0, 1.0f);
					}
					break;
				}
			}
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_POINT_ADD_POINT_REQ)
		{
			// When no army holds the stronghold, the battle panel is closed and the team panel
			// opens to add a party. Otherwise a warning is shown.
			if (StrongholdManager.HoldStrongholdArmyid == 0)
			{
				if (StrongholdBattleUI != null)
				{
					Destroy(StrongholdBattleUI);
				}
				// The team panel is parented to the first UIRoot. It keeps a reference to this
				// object, and this object is hidden while the panel is open.
				GameObject obj = GameTool.Tool.LoadPrefab("Prefabs/TeamPanel/TeamPanel", UIRoot.list[0].transform);
				UIHeroPartyView uIHeroPartyView = obj.GetComponent<UIHeroPartyView>();
				uIHeroPartyView.InitAddPartyUIView(HeroPartyUIView.AddLocationCity);
				uIHeroPartyView.mainObject = gameObject;
				NGUITools.SetActive(gameObject, false);
			}
			else if (GameObject.Find("ErrorPrompt(Clone)") == null)
			{
				GameObject obj = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
				obj.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "活動已結束");
			}
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_SHARE_REWARD_REQ)
		{
			// The share reward comes from the sign-in table entry for today's day of the year.
			// ShareReward is a '|' list of "id:count" entries, and a malformed entry makes
			// int.Parse throw.
			int dayOfYear = GameTool.Tool.GetTime(GameManager.Instance.NowTime).DayOfYear;
			string[] array = GameManager.Instance.LocalPBSigninictionary[dayOfYear].ShareReward.Split('|');
			var list = new List<OneItem>();
			for (var i = 0; i < array.Length; i++)
			{
				OneItem oneItem = new OneItem();
				oneItem.id = int.Parse(array[i].Split(':')[0]);
				oneItem.num = int.Parse(array[i].Split(':')[1]);
				list.Add(oneItem);
			}
			UIManager.Instance.SetVisible<Obtain>("Obtain", true).ShowItem(list, string.Empty);

			// lastsharetime is set to 1 after the reward popup opens.
			GameManager.Instance.UserInfo.lastsharetime = 1;
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_AUCTION_REQ)
		{
			// The auction panel is loaded under this object and named "BidUI".
			BidUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.BidUI], transform);
			BidUI.name = "BidUI";
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_EMPEROR_GET_PRIZETIMES_REQ)
		{
			SCEmperorPrizeTimes emperorprizetimes = packet.body.emperorinfo.emperorprizetimes;
			AllServiceAwardUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.AllServiceAwardUI], transform);
			UIEventListener.Get(AllServiceAwardUI.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
			// Remaining counts are the privilege limits in entries 4 and 5 minus the prizes
			// already given. Example: a limit of 3 with 1 normal prize used leaves 2.
			residueAwardCount = GameManager.Instance.LocalPBkingprDictionary[4].Privileged - emperorprizetimes.normalprize;
			residueTourCount = GameManager.Instance.LocalPBkingprDictionary[5].Privileged - emperorprizetimes.diamondprize;
			MakeAllServiceAwardItem();
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_EMPEROR_SEND_PRIZE_REQ)
		{
			// Award ids below 3 use up one normal prize. Other ids charge the diamond cost from
			// entry 3's "x:amount" cost field, grant its "id:count" reward and use up one diamond
			// prize.
			if (emperorAwardId < 3)
			{
				residueAwardCount -= 1;
			}
			else
			{
				var pbkingrewValue = GameManager.Instance.LocalPBkingrewDictionary[3];
				if (pbkingrewValue.cost.Length > 0 && pbkingrewValue.ireward.Length > 0)
				{
					int diamond = int.Parse(pbkingrewValue.cost.Split(':')[1]);
					GameManager.Instance.UserInfo.diamond -= diamond;
					ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtKingST), diamond);
					int id = int.Parse(pbkingrewValue.ireward.Split(':')[0]);
					SetOneItemReward(id, int.Parse(pbkingrewValue.ireward.Split(':')[1]));
				}
				residueTourCount -= 1;
			}
			// The award list is rebuilt so it shows the updated remaining counts.
			MakeAllServiceAwardItem();
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_EMPEROR_GET_PRIZE_REQ)
		{
			// One prize claim is used, the item from the reply is shown and EmperorRewardBtnJudge
			// updates the reward button.
			GameManager.Instance.UserInfo.prizenum -= 1;
			SCEmperorPrizeRsp emperorprizersp = packet.body.emperorinfo.emperorprizersp;
			SetOneItemReward(emperorprizersp.itemid, emperorprizersp.itemnum, LanguageMgr.Get(R.Strings.txtKingSTJL));
			EmperorRewardBtnJudge();
		}
		else if (packet.head.cmd == CS_CMD.CS_REQ_CMD_EMPEROR_KNOEES_REQ)
		{
			// The kneeling reward item and its count come from the reply and are shown without a
			// reason text.
			SCEmperorKneesRsp emperorkneesrsp = packet.body.emperorinfo.emperorkneesrsp;
			SetOneItemReward(emperorkneesrsp.itemid, emperorkneesrsp.itemnum);
		}
	}

	/// <summary>
	/// Wraps a single id and count in a list so the shared Obtain popup can show it. reason
	/// defaults to an empty string.
	/// </summary>
	void SetOneItemReward(int id, int num,string reason = "")
	{
		var list = new List<OneItem>();
		OneItem oneItem = new OneItem();
		oneItem.id = id;
		oneItem.num = num;
		list.Add(oneItem);
		UIManager.Instance.SetVisible<Obtain>("Obtain", true).ShowItem(list,reason);
	}
}
