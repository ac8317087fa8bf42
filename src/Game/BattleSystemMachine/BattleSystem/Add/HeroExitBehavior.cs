/// <summary>
/// Passes its hero party data to the party model's ExitAddHeroList when executed.
/// </summary>
public class HeroExitBehavior : IHeroItemBehavior
{
    private UIHeroPartyData heroPartyData;

    public HeroExitBehavior(UIHeroPartyData data)
    {
        heroPartyData = data;
    }

    public void Execute()
    {
        UIHeroPartyModel.Instance.ExitAddHeroList(heroPartyData);
    }
}
