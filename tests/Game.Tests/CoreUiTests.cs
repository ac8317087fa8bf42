using GameData;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class CoreUiTests
	{
		[Fact]
		public void LanguageMgrGivesTheTextOfAKeyAndEmptyForAMissingKey()
		{
			GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
			var table = new PBLanguage();
			table.LanguageList.Add(new PBLanguageProperty { ID = R.Strings.btnOK, text = "確定" });
			game.VarPBLanguage = table;

			Xunit.Assert.Equal("確定", LanguageMgr.Get(R.Strings.btnOK));
			Xunit.Assert.Equal(string.Empty, LanguageMgr.Get(R.Strings.warnTitle));
		}

		[Fact]
		public void UIManagerLoadsHidesShowsAndDestroysAScreen()
		{
			GameObject root = new GameObject("UI Root");
			root.AddComponent<UIRoot>();
			new GameObject("Camera").transform.parent = root.transform;
			new GameObject("ResourcesManager").AddComponent<ResourcesManager>();
			UIManager ui = UIManager.Instance;

			RechargeBox box = ui.SetVisible<RechargeBox>("RechargeBox");

			Xunit.Assert.NotNull(box);
			Xunit.Assert.Same(box, ui.GetUI("RechargeBox"));
			Xunit.Assert.Equal("Anchor_Center", box.transform.parent.name);
			Xunit.Assert.True(ui.IsVisible("RechargeBox"));

			Xunit.Assert.Same(box, ui.SetVisible("RechargeBox", false));
			Xunit.Assert.False(ui.IsVisible("RechargeBox"));

			Xunit.Assert.Same(box, ui.SetVisible<RechargeBox>("RechargeBox"));
			Xunit.Assert.True(ui.IsVisible("RechargeBox"));

			ui.SetVisible("RechargeBox", false, true);
			EngineLoop.RunFrame();
			Xunit.Assert.Null(ui.GetUI("RechargeBox"));
			Xunit.Assert.NotSame(box, ui.SetVisible<RechargeBox>("RechargeBox"));
		}
	}
}
