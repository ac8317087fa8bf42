/*
 * Two tests drive the UI from a main-city session: one checks LanguageMgr's key lookup, and the
 * other takes the RechargeBox screen through UIManager's load, hide, show and destroy.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class CoreUiTests
	{
		[Fact]
		public void LanguageMgrGivesTheTextOfAKeyAndEmptyForAMissingKey()
		{
			Session.MainCity();
			Xunit.Assert.Equal("確定", LanguageMgr.Get(R.Strings.btnOK));
			Xunit.Assert.Equal(string.Empty, LanguageMgr.Get("noSuchKey"));
		}

		[Fact]
		public void UIManagerLoadsHidesShowsAndDestroysAScreen()
		{
			Session.MainCity();
			UIManager ui = UIManager.Instance;

			RechargeBox box = ui.SetVisible<RechargeBox>("RechargeBox");

			Xunit.Assert.NotNull(box);
			Xunit.Assert.Same(box, ui.GetUI("RechargeBox"));
			Xunit.Assert.Equal("Anchor_Center", box.transform.parent.name);
			Xunit.Assert.True(ui.IsVisible("RechargeBox"));

			// Hiding returns the same instance and keeps it loaded.
			Xunit.Assert.Same(box, ui.SetVisible("RechargeBox", false));
			Xunit.Assert.False(ui.IsVisible("RechargeBox"));

			Xunit.Assert.Same(box, ui.SetVisible<RechargeBox>("RechargeBox"));
			Xunit.Assert.True(ui.IsVisible("RechargeBox"));

			// The third argument destroys the screen; a frame is run before GetUI is checked for
			// null.
			ui.SetVisible("RechargeBox", false, true);
			EngineLoop.RunFrame();
			Xunit.Assert.Null(ui.GetUI("RechargeBox"));
			Xunit.Assert.NotSame(box, ui.SetVisible<RechargeBox>("RechargeBox"));
			// Destroyed again so that later tests start without the screen.
			ui.SetVisible("RechargeBox", false, true);
			EngineLoop.RunFrame();
		}
	}
}
