using System.Collections.Generic;
using MailSystem;
using UnityEngine;
using warprotocol;
using Xunit;

namespace Game.Tests
{
	// Mail, chat, friends and the emperor's broadcast, as a user plays them from the main city (the world's part:
	// stubs/GameServer/worlds/social.json), and the rules their screens rest on.
	public class SocialTests
	{
		/// <summary>
		/// These paths end in "/" so that children can be appended. A dump of the panel itself
		/// trims the slash.
		/// </summary>
		const string Mails = "UI Root/MailPanel(Clone)/FramePanel/FramePanel1/";
		const string Chat = "UI Root/Camera/Anchor_Center/Panel_NewChat/";
		const string Friends = "UI Root/Camera/Anchor_Center/Panel_Friend/";

		// The mail button (in the menu) shows the new mails' count; the list shows each mail; reading the one with
		// attachments and taking them shows the rewards; reading the other and closing it deletes it from the list.
		[Fact]
		public void MailListReadTakeTheAttachmentsAndDeleteTheRead()
		{
			string city = Session.MainCity();
			Session.Do("click " + city + "/BottomGroup/MenuBtn");
			Session.Do("wait 0.5");
			// The world holds two new mails, so the menu's mail button shows "2".
			Xunit.Assert.Contains("RedPoint [label \"2\"]", Session.Do("dump " + city + "/BottomGroup/MenuBtnGroup/EMailBtn"));
			Session.Do("click " + city + "/BottomGroup/MenuBtnGroup/EMailBtn");
			Session.WaitFor(Mails + "Scroll View/Grid/MailItem(Clone)");
			string list = Session.Do("dump " + Mails + "Scroll View/Grid");
			// The match includes the newlines, so these fields must come as consecutive children
			// of one item, in this order.
			Xunit.Assert.Contains("MailItem(Clone)\n    txtContent [label \"新年賀禮\"]\n    txtTime [label \"2025-12-31\"]\n    imgIcon [sprite 201273]", list);
			Xunit.Assert.Contains("txtContent [label \"開服公告\"]", list);

			Session.Do("click " + Mails + "Scroll View/Grid/MailItem(Clone)");
			Session.Do("wait 0.2");
			string mail = Session.Do("dump UI Root/MailShowPage(Clone)/FramePanel/FramePanel1");
			Xunit.Assert.Contains("Content [label \"主公新年快樂，奉上賀禮。\"]", mail);
			Xunit.Assert.Contains("AttItem(Clone) [sprite 121002]\n        Num [label \"x5\"]", mail);
			// While the attachments are untaken, btnGet carries the take label. Once they are
			// taken, the same button closes the mail.
			Xunit.Assert.Contains("btnGet [sprite ] [label \"領取\"]", mail);
			Session.Do("click UI Root/MailShowPage(Clone)/FramePanel/FramePanel1/btnGet");
			Session.WaitFor("UI Root/Camera/Anchor_Center/Obtain/Reward/RewardItem");
			string rewards = Session.Do("dump UI Root/Camera/Anchor_Center/Obtain/Reward");
			Xunit.Assert.Contains("Label_Num [label \"5\"]\n    Label_Name [label \"張飛魂魄\"]", rewards);
			Xunit.Assert.Contains("Label_Num [label \"3\"]\n    Label_Name [label \"經驗丹\"]", rewards);
			Session.Do("click UI Root/Camera/Anchor_Center/Obtain/Btn_Close");

			Session.Do("click " + Mails + "Scroll View/Grid/MailItem(Clone)");
			Session.Do("wait 0.2");
			Xunit.Assert.Contains("btnGet [sprite ] [label \"關閉\"]", Session.Do("dump UI Root/MailShowPage(Clone)/FramePanel/FramePanel1"));
			Session.Do("click UI Root/MailShowPage(Clone)/FramePanel/FramePanel1/btnGet");
			Session.Do("wait 0.2");
			// After closing, no mail is left in the list, and the menu's red point goes with them.
			Xunit.Assert.DoesNotContain("MailItem", Session.Do("dump " + Mails + "Scroll View"));
			Xunit.Assert.DoesNotContain("RedPoint", Session.Do("dump " + city + "/BottomGroup/MenuBtnGroup/EMailBtn"));

			Session.Do("click " + Mails + "Btn_Close");
			// Tapping the menu button again closes its group, leaving the city as the test found
			// it. The mail panel must be destroyed, not just hidden.
			Session.Do("click " + city + "/BottomGroup/MenuBtn");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find("UI Root/MailPanel(Clone)"));
		}

		// The main city's chat opens the chat; a message sent on the world channel shows there at once, and a reply
		// that the server pushes shows below it; back in the main city, its chat shows both.
		[Fact]
		public void ChatSendOnTheWorldChannelAndSeeTheReply()
		{
			Session.MainCity();
			Session.Do("click UI Root/Camera/Anchor_Center/Panel_NewContent/Btn_Content");
			Session.WaitFor(Chat + "Btn_Send");
			Session.Do("type " + Chat + "ChatInput 主公們好");
			Session.Do("click " + Chat + "Btn_Send");
			Session.Do("wait 0.5");
			string world = Session.Do("dump " + Chat + "View_Chat/Grid_World");
			Xunit.Assert.Contains("Label_Name [label \"[Xuande]\"]", world);
			Xunit.Assert.Contains("Label_Name [label \"[Guanyu]\"]\n      Label_VIP [label \"VIP3\"]", world);
			int mine = world.IndexOf("Label_Context [label \"主公們好\"]"), reply = world.IndexOf("Label_Context [label \"大哥說得是\"]");
			// The reply must appear after the player's own message, not merely be present.
			Xunit.Assert.True(mine >= 0 && reply > mine, world);

			Session.Do("click " + Chat + "Btn_Close");
			Session.Do("wait 0.5");
			Xunit.Assert.Null(Player.Program.Find(Chat));
			string mini = Session.Do("dump UI Root/Camera/Anchor_Center/Panel_NewContent/Btn_Content");
			Xunit.Assert.Contains("Label_Context [label \"主公們好\"]", mini);
			Xunit.Assert.Contains("Label_Context [label \"大哥說得是\"]", mini);
		}

		// The friends: the list with who is on line, food given to a friend (of the day's gifts, the constants' 42nd), a
		// request from another player, the players the server proposes, an empty search prompted, a search by name and
		// a request sent, the request accepted, a friend deleted and the count of friends.
		[Fact]
		public void FriendsListGiveSearchApplyAcceptAndDelete()
		{
			string city = Session.MainCity();
			Session.Do("click " + city + "/BottomGroup/FootGroup/FriendBtn");
			Session.WaitFor(Friends + "Grid_Friend/FriendItem(Clone)");
			string list = Session.Do("dump " + Friends + "Grid_Friend");
			Xunit.Assert.Contains("Label_FriendName [label \"Guanyu\"]\n    Label_FriendLv [label \"LV 24\"]\n    Label_LineState [label \"在線\"]", list);
			Xunit.Assert.Contains("Label_FriendName_H [label \"Zhangfei\"]\n    Label_FriendLv [label \"LV 22\"]\n    Label_LineState [label \"離線\"]", list);
			Xunit.Assert.Contains("Label_AcceptNum [label \"1\"]", Session.Do("dump " + Friends.TrimEnd('/')));
			// Read from the constants table rather than written in: if the table holds 5, the
			// count shows 5, then 4 after one gift.
			int gifts = (int)GameManager.Instance.LocalPBConstParaProperty[42].num;
			Xunit.Assert.Contains("Label_SurpHelpNum [label \"" + gifts + "\"]", Session.Do("dump " + Friends + "Friend"));
			Session.Do("click " + Friends + "Grid_Friend/FriendItem(Clone)/Btn_help");
			Session.Do("wait 0.5");
			list = Session.Do("dump " + Friends + "Grid_Friend");
			// Only the friend just given to changes its help button's sprite; the other keeps its
			// own.
			Xunit.Assert.Contains("Label_LineState [label \"在線\"]\n    Btn_Delete\n    Btn_help [sprite 25008]", list);
			Xunit.Assert.Contains("Label_LineState [label \"離線\"]\n    Btn_Delete\n    Btn_help [sprite 25003]", list);
			Xunit.Assert.Contains("Label_SurpHelpNum [label \"" + (gifts - 1) + "\"]", Session.Do("dump " + Friends + "Friend"));

			Session.Do("click " + Friends + "SelectButtons/Btn_Apply");
			Session.Do("wait 0.5");
			Xunit.Assert.Contains("Label_FriendName [label \"Zhaoyun\"]", Session.Do("dump " + Friends + "Grid_Apply"));
			Xunit.Assert.Contains("Label_FriendName [label \"Machao\"]", Session.Do("dump " + Friends + "Grid_Search"));
			Session.Do("click " + Friends + "Search_Bar/Btn_Search");
			// The empty-search prompt appears at once and must be gone within 1.2 s.
			Xunit.Assert.Contains("Label_Propmt [label \"請輸入玩家暱稱\"]", Session.Do("dump " + Friends + "Sprite_Propmt"));
			Session.Do("wait 1.2");
			Xunit.Assert.DoesNotContain("Propmt", Session.Do("dump " + Friends.TrimEnd('/')));
			Session.Do("type " + Friends + "Search_Bar/Input Zhugeliang");
			Session.Do("click " + Friends + "Search_Bar/Btn_Search");
			Session.Do("wait 0.5");
			Session.Do("click " + Friends + "Grid_Search/SearchItem(Clone)/Btn_Apply");
			Session.Do("wait 0.5");
			string found = Session.Do("dump " + Friends + "Grid_Search");
			// A search by name replaces the proposed players: Machao is gone, and the request
			// turns the found entry's button into the sent mark.
			Xunit.Assert.DoesNotContain("Machao", found);
			Xunit.Assert.Contains("Label_FriendName [label \"Zhugeliang\"]", found);
			Xunit.Assert.Contains("Sprite_YetApply", found);
			Xunit.Assert.DoesNotContain("Btn_Apply", found);

			Session.Do("click " + Friends + "Grid_Apply/ApplyItem(Clone)/Btn_Confirm");
			Session.Do("wait 0.5");
			Xunit.Assert.DoesNotContain("ApplyItem", Session.Do("dump " + Friends + "Grid_Apply"));
			Session.Do("click " + Friends + "SelectButtons/Btn_List");
			Session.Do("click " + Friends + "Grid_Friend/FriendItem(Clone)/Btn_Delete");
			Session.Do("wait 0.5");
			list = Session.Do("dump " + Friends + "Grid_Friend");
			Xunit.Assert.DoesNotContain("Guanyu", list);
			Xunit.Assert.Contains("Zhangfei", list);
			Xunit.Assert.Contains("Label_FriendName [label \"Zhaoyun\"]", list);
			// The first figure counts Zhangfei and Zhaoyun, after Zhaoyun was accepted and Guanyu
			// deleted.
			Xunit.Assert.Contains("Label_FriendNum [label \"2/2\"]", Session.Do("dump " + Friends.TrimEnd('/')));

			Session.Do("click " + Friends + "Btn_Close");
			Session.Do("wait 0.2");
			Xunit.Assert.Null(Player.Program.Find(Friends));
			// With the request accepted, nothing lights the friend button.
			Xunit.Assert.DoesNotContain("RedPoint", Session.Do("dump " + city + "/BottomGroup/FootGroup/FriendBtn"));
		}

		// The login's broadcasts run in turn on the city's marquee (in the city's screen, wherever it is shown). The throne's
		// menu (the player is the chancellor) holds the broadcast: the text typed is sent to the server, and the window closes
		// once it is sent; the broadcast that the server then sends to every player shows in the broadcast window for the
		// broadcast's time.
		[Fact]
		public void EmperorBroadcastIsTypedAndSentAndTheBroadcastsShow()
		{
			string city = Session.MainCity();
			Session.EnterCityAnew(); // a city of its own (as after a login or a battle): a city hidden while its marquee waited stopped it
			foreach (string broadcast in new[] { "曹操登基為帝，普天同慶", "丞相劉備奉旨巡遊四方" })
				for (int frame = 0; !Session.Do("dump " + city + "/MarqueePanel").Contains("ContentText [label \"" + broadcast + "\"]"); frame += 8)
				{
					Xunit.Assert.True(frame < 32 * 30, "not on the marquee: " + broadcast);
					Session.Do("frames 8");
				}
			Session.Do("click " + city + "/ThroneBeastIcon");
			Session.Do("wait 0.2");
			Session.Do("click " + city + "/ThroneBeastIcon/Handle/EmperorBroadcastBtn");
			Session.WaitFor(city + "/SendBroadcastUI(Clone)/SendBroadcastBtn");
			Session.Do("type " + city + "/SendBroadcastUI(Clone)/ContentTextInput 天下英雄，唯使君與操耳");
			Xunit.Assert.Contains("ContentText [label \"天下英雄，唯使君與操耳\"]", Session.Do("dump " + city + "/SendBroadcastUI(Clone)"));
			Session.Do("click " + city + "/SendBroadcastUI(Clone)/SendBroadcastBtn");
			// Once sent, the typing window under the city is gone, and the broadcast window shows
			// under UI Root/Camera instead.
			Session.WaitFor("UI Root/Camera/SendBroadcastUI(Clone)/BroadcastEffect");
			Xunit.Assert.Null(Player.Program.Find(city + "/SendBroadcastUI(Clone)"));
			string shown = Session.Do("dump UI Root/Camera/SendBroadcastUI(Clone)");
			Xunit.Assert.Contains("ContentText [label \"曹操：明日校場閱兵，諸將速至\"]", shown);
			Xunit.Assert.DoesNotContain("SendBroadcastBtn", shown);
			// With a BroadcastTime of 5, the window is still up after 128 frames and gone after
			// 160.
			Session.Do("frames " + (GameManager.Instance.BroadcastTime * 32 - 32));
			Xunit.Assert.NotNull(Player.Program.Find("UI Root/Camera/SendBroadcastUI(Clone)"));
			Session.Do("frames 32");
			Xunit.Assert.Null(Player.Program.Find("UI Root/Camera/SendBroadcastUI(Clone)"));
			// A second tap on the throne closes its handle.
			Session.Do("click " + city + "/ThroneBeastIcon");
			Session.Do("wait 0.2");
			Xunit.Assert.Null(Player.Program.Find(city + "/ThroneBeastIcon/Handle"));
		}

		// A message is recorded in the world channel and in its own, but an army or team message only for a member;
		// each channel keeps the last 40.
		[Fact]
		public void ChatRecordsAMessageInTheWorldAndItsChannelOnlyForAMember()
		{
			Session.MainCity();
			List<ChatData>[] lists = { ChatManager.listWorldChatData, ChatManager.listArmyChatData, ChatManager.listTeamChatData,
				ChatManager.listSystemChatData, ChatManager.listPrivateChatData };
			// Copies of the contents. They are restored below into the same list objects, so
			// anything holding ChatManager's lists keeps valid references.
			List<ChatData>[] saved = System.Array.ConvertAll(lists, list => new List<ChatData>(list));
			PBUser user = GameManager.Instance.UserInfo;
			bool army = user.isHaveArmy, team = ChatManager.isHaveTeam;
			try
			{
				foreach (List<ChatData> list in lists) list.Clear();
				user.isHaveArmy = false;
				ChatManager.isHaveTeam = false;
				ChatUIScene.AddChatDataToList(new ChatData { channel = 1 });
				ChatUIScene.AddChatDataToList(new ChatData { channel = 2 });
				// Without army or team membership, channels 1 and 2 are recorded nowhere, not even
				// in the world list.
				Xunit.Assert.All(lists, list => Xunit.Assert.Empty(list));

				user.isHaveArmy = true;
				ChatManager.isHaveTeam = true;
				// Channels 1 (army), 2 (team), -1 (system) and 3 (private) each land in their own
				// list and also in the world list.
				foreach (int channel in new[] { 1, 2, -1, 3 }) ChatUIScene.AddChatDataToList(new ChatData { channel = channel, data = "c" + channel });
				Xunit.Assert.Equal(new[] { "c1", "c2", "c-1", "c3" }, ChatManager.listWorldChatData.ConvertAll(chat => chat.data));
				Xunit.Assert.Equal("c1", Xunit.Assert.Single(ChatManager.listArmyChatData).data);
				Xunit.Assert.Equal("c2", Xunit.Assert.Single(ChatManager.listTeamChatData).data);
				Xunit.Assert.Equal("c-1", Xunit.Assert.Single(ChatManager.listSystemChatData).data);
				Xunit.Assert.Equal("c3", Xunit.Assert.Single(ChatManager.listPrivateChatData).data);

				// 45 messages into a list that keeps 40: w0 to w4 drop out, so the list runs from
				// w5 to w44.
				for (int i = 0; i < 45; i++) ChatUIScene.AddChatDataToList(new ChatData { channel = 0, data = "w" + i });
				Xunit.Assert.Equal(40, ChatManager.listWorldChatData.Count);
				Xunit.Assert.Equal("w5", ChatManager.listWorldChatData[0].data);
				Xunit.Assert.Equal("w44", ChatManager.listWorldChatData[39].data);
			}
			finally
			{
				for (int i = 0; i < lists.Length; i++)
				{
					lists[i].Clear();
					lists[i].AddRange(saved[i]);
				}
				user.isHaveArmy = army;
				ChatManager.isHaveTeam = team;
			}
		}

		// The chat refuses a long message sent again within a second, a message on a team channel without a team,
		// and any message from a player below the speaking level (the table's 206th lead); none of them is sent.
		[Fact]
		public void ChatRefusesFastLongMessagesAChannelNotJoinedAndSpeakingBelowTheLevel()
		{
			Session.MainCity();
			PBUser user = GameManager.Instance.UserInfo;
			int lv = user.lv;
			bool team = ChatManager.isHaveTeam;
			try
			{
				ChatManager.isHaveTeam = false;
				Session.Do("click UI Root/Camera/Anchor_Center/Panel_NewContent/Btn_Content");
				Session.WaitFor(Chat + "Btn_Send");
				Session.Do("type " + Chat + "ChatInput 今日天氣甚好，宜出兵");
				Session.Do("click " + Chat + "Btn_Send");
				Session.Do("type " + Chat + "ChatInput 明日天氣亦佳，宜出兵");
				// The second message comes within a second of the first, so it is refused and
				// never recorded.
				Session.Do("click " + Chat + "Btn_Send");
				Session.Do("wait 0.2");
				Xunit.Assert.Contains("Label [label \"發送速度太快\"]", Session.Do("dump UI Root/Camera/Anchor_Center/Panel_QuickPrompt"));
				string world = Session.Do("dump " + Chat + "View_Chat/Grid_World");
				Xunit.Assert.Contains("今日天氣甚好，宜出兵", world);
				Xunit.Assert.DoesNotContain("明日天氣亦佳", world);

				Session.Do("click " + Chat + "Btn_Team");
				Session.Do("type " + Chat + "ChatInput 組隊否");
				Session.Do("click " + Chat + "Btn_Send");
				Xunit.Assert.Contains("Label_Prompt [label \"沒有加入此頻道\"]", Session.Do("dump " + Chat + "Sprite_Prompt"));
				Xunit.Assert.DoesNotContain("NewChatItem", Session.Do("dump " + Chat + "View_Chat"));

				// One level below lead 206's LV. The prompt checked below carries a literal level,
				// so it matches only while the table keeps that level.
				user.lv = GameManager.Instance.LocalPBLead.LeadList.Find(lead => lead.ID == 206).LV - 1;
				Session.Do("click " + Chat + "Btn_Any");
				// Lets the one-second fast-send gate pass, so the refusal comes from the level
				// alone.
				Session.Do("wait 1.5");
				Session.Do("type " + Chat + "ChatInput 吾乃新人");
				Session.Do("click " + Chat + "Btn_Send");
				Xunit.Assert.Contains("Label_Prompt [label \"需要5等級才能發言\"]", Session.Do("dump " + Chat + "Sprite_Prompt"));
				Xunit.Assert.DoesNotContain("吾乃新人", Session.Do("dump " + Chat + "View_Chat/Grid_World"));
			}
			finally
			{
				user.lv = lv;
				ChatManager.isHaveTeam = team;
			}
			Session.Do("click " + Chat + "Btn_Close");
			Session.Do("wait 1.5");
			Xunit.Assert.Null(Player.Program.Find(Chat));
		}

		// A mail's attachments: a hero (an id of 110001 to 119999) from the heroes' table, an item from the items'
		// table; an id 0 or one that no table holds is left out. A mail with status 1 is read; the count of mails is
		// the main city's new-mail count.
		[Fact]
		public void MailAttachmentsComeFromTheHeroAndItemTablesAndUnknownOnesAreLeftOut()
		{
			Session.MainCity();
			SCMailGetList saved = GameManager.Instance.MailList;
			int count = MailPageHelper.NewMailNum;
			GameObject holder = new GameObject("Mails");
			try
			{
				// nowtime becomes each mail's localTime.
				SCMailGetList mails = new SCMailGetList { nowtime = 1767225600 };
				OneMail gift = new OneMail { id = 7, title = "賞", status = 1, sendtime = 1767182400, fromname = "系統" };
				// 110002 lies in the hero range; 0 is dropped; 125001 is an item; 129999 is in
				// neither table and is dropped. That leaves exactly two attachments.
				foreach (int[] item in new[] { new[] { 110002, 1 }, new[] { 0, 9 }, new[] { 125001, 4 }, new[] { 129999, 2 } })
					gift.mailitem.Add(new OneItem { id = item[0], num = item[1] });
				mails.mail.Add(gift);
				// Default status: unread. With no items, attachMent stays null rather than empty.
				mails.mail.Add(new OneMail { id = 8, title = "告" });
				GameManager.Instance.MailList = mails;

				List<MailDataStruct> list = holder.AddComponent<MailpageManager>().LoadNewMailDate();

				Xunit.Assert.Equal(2, list.Count);
				Xunit.Assert.True(list[0].isRead);
				Xunit.Assert.False(list[1].isRead);
				Xunit.Assert.Equal(1767225600, list[0].localTime);
				Xunit.Assert.Null(list[1].attachMent);
				Xunit.Assert.Collection(list[0].attachMent,
					hero => Xunit.Assert.Equal(("張飛", 110002, 1, GameManager.Instance.LocalPBGeneralsDictionary[110002].Resources.ToString()),
						(hero.Name, hero.Id, hero.Num, hero.Icon)),
					item => Xunit.Assert.Equal(("精煉石", 125001, 4, "125001"), (item.Name, item.Id, item.Num, item.Icon)));
				// Counts every mail, the read one included: two mails, one of them read, give 2.
				Xunit.Assert.Equal(2, MailPageHelper.NewMailNum);
			}
			finally
			{
				Object.Destroy(holder);
				GameManager.Instance.MailList = saved;
				MailPageHelper.NewMailNum = count;
			}
		}

		// While the friends screen is closed, a friend request is kept and lights the main city's friend button, and a
		// player accepting the player's request joins the friends once; the friends' list goes to whoever waits for it.
		[Fact]
		public void FriendRequestsAndAcceptancesArriveWhileTheFriendsScreenIsClosed()
		{
			string city = Session.MainCity();
			List<OneFriend> friends = FriendUIScene.listFriend;
			List<OneFriendId> ids = new List<OneFriendId>(DataManager.Instanta.listFriendID);
			try
			{
				OneFriend zhaoyun = new OneFriend { uid = 10004, name = "Zhaoyun", lv = 20 };
				FriendUIScene.Handler(Friend(CS_CMD.CS_REQ_CMD_FRIEND_ADD_PUSH, new SCFriendOp { addpush = new SCFriendAddPush { inviter = zhaoyun } }));
				Xunit.Assert.Contains(zhaoyun, FriendUIScene.listAppllyFriend);
				Xunit.Assert.True(FriendUIScene.IsPrompt());
				Xunit.Assert.Contains("RedPoint", Session.Do("dump " + city + "/BottomGroup/FootGroup/FriendBtn"));

				// A fresh list, so the single-entry check counts only what the acceptances add.
				FriendUIScene.listFriend = new List<OneFriend>();
				OneFriend machao = new OneFriend { uid = 10005, name = "Machao", lv = 21 };
				// The same acceptance arrives twice, yet must add Machao to the friends and to the
				// id list only once.
				for (int i = 0; i < 2; i++)
					FriendUIScene.Handler(Friend(CS_CMD.CS_REQ_CMD_FRIEND_ADD_ASK_PUSH, new SCFriendOp { result = new SCFriendAddResult { beinviter = machao } }));
				Xunit.Assert.Same(machao, Xunit.Assert.Single(FriendUIScene.listFriend));
				Xunit.Assert.Single(DataManager.Instanta.listFriendID, id => id.uid == 10005);

				SCFriendListRsq online = new SCFriendListRsq();
				online.onefriend.Add(new OneFriend { uid = 10002, name = "Guanyu", lv = 24, state = 1 });
				List<OneFriend> given = null;
				FriendUIScene.friendHandler = list => given = list;
				FriendUIScene.Handler(Friend(CS_CMD.CS_REQ_CMD_FRIEND_LIST_REQ, new SCFriendOp { listrsq = online }));
				Xunit.Assert.Same(online.onefriend, given);
				// The handler is one-shot: cleared once the list is handed over. The list answer
				// leaves listFriend as it was.
				Xunit.Assert.Null(FriendUIScene.friendHandler);
				Xunit.Assert.Same(machao, Xunit.Assert.Single(FriendUIScene.listFriend));
			}
			finally
			{
				FriendUIScene.listAppllyFriend.Clear();
				FriendUIScene.listFriend = friends;
				DataManager.Instanta.listFriendID.Clear();
				DataManager.Instanta.listFriendID.AddRange(ids);
				// Lets the button's red point follow the restored lists before the check below.
				MainCityManarge.Instance.RefreshFriendBtnState();
			}
			Xunit.Assert.DoesNotContain("RedPoint", Session.Do("dump " + city + "/BottomGroup/FootGroup/FriendBtn"));
		}

		static SCPackage Friend(CS_CMD cmd, SCFriendOp op)
		{
			return new SCPackage { head = new SCPackageHead { cmd = cmd }, body = new SCPackageBody { friendoprsq = op } };
		}

		// The broadcast window opens only while the day's broadcasts (the first privilege's count) are not spent, and
		// refuses to send an empty text.
		[Fact]
		public void BroadcastRefusesASpentDailyCountAndAnEmptyText()
		{
			string city = Session.MainCity();
			PBUser user = GameManager.Instance.UserInfo;
			int counted = user.broadcastCounted;
			try
			{
				Session.Do("click " + city + "/ThroneBeastIcon");
				// Spends the day's count, the first privilege's Privileged value, so the broadcast
				// window refuses to open.
				user.broadcastCounted = GameManager.Instance.LocalPBkingprDictionary[1].Privileged;
				Session.Do("click " + city + "/ThroneBeastIcon/Handle/EmperorBroadcastBtn");
				Xunit.Assert.Contains("[label \"今日廣播次數已用完\"]", Session.Do("dump UI Root/Camera/ErrorPrompt(Clone)"));
				Xunit.Assert.Null(Player.Program.Find(city + "/SendBroadcastUI(Clone)"));
				// Lets the error prompt go before the next tap looks for a new one.
				Session.Do("wait 2");

				// One broadcast left, so the window opens.
				user.broadcastCounted--;
				Session.Do("click " + city + "/ThroneBeastIcon/Handle/EmperorBroadcastBtn");
				Session.WaitFor(city + "/SendBroadcastUI(Clone)/SendBroadcastBtn");
				Session.Do("click " + city + "/SendBroadcastUI(Clone)/SendBroadcastBtn");
				Xunit.Assert.Contains("[label \"内容不能为空.\"]", Session.Do("dump UI Root/Camera/ErrorPrompt(Clone)"));
				Xunit.Assert.NotNull(Player.Program.Find(city + "/SendBroadcastUI(Clone)"));
				Session.Do("wait 2");
				Session.Do("click " + city + "/SendBroadcastUI(Clone)/CloseBtn");
				Session.Do("click " + city + "/ThroneBeastIcon");
				Session.Do("wait 0.2");
			}
			finally
			{
				user.broadcastCounted = counted;
			}
			Xunit.Assert.Null(Player.Program.Find(city + "/SendBroadcastUI(Clone)"));
			Xunit.Assert.Null(Player.Program.Find(city + "/ThroneBeastIcon/Handle"));
		}
	}
}
