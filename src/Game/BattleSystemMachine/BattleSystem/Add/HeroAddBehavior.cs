/// <summary>
/// Passes its hero party data and the slot fixed at construction to the party model's
/// IncreaseAddHeroList when executed.
/// </summary>
public class HeroAddBehavior : IHeroItemBehavior
{
    private UIHeroPartyData heroPartyData;
    private int slot;

    public HeroAddBehavior(UIHeroPartyData data, int slot)
    {
        heroPartyData = data;
        this.slot = slot;
    }

    public void Execute()
    {
        UIHeroPartyModel.Instance.IncreaseAddHeroList(heroPartyData, slot);
    }
}
