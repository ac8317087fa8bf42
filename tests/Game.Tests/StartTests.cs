using Xunit;

namespace Game.Tests
{
	public class StartTests
	{
		// The start as a user plays it (Session.MainCity: login, server, loading) reaches the main city showing the
		// player of the server stand-in's world.
		[Fact]
		public void RegisterLogInChooseTheServerAndReachTheMainCity()
		{
			Session.MainCity();
			string city = Session.Arrival;
			Xunit.Assert.Contains("UserName [label \"Xuande\"]", city);
			Xunit.Assert.Contains("LV [label \"25\"]", city);
			Xunit.Assert.Contains("Coins\n    NumLabel [label \"52000\"]", city);
			Xunit.Assert.Contains("Gems\n    NumLabel [label \"860\"]", city);
			Xunit.Assert.Contains("Foods\n    NumLabel [label \"3400\"]", city);
		}
	}
}
