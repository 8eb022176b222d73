// Stand-in for the shared collectibles library's ask-the-clan state of a card (BRITEVEX.Shared.Collectibles.ViewModel.CardAskState).
namespace BRITEVEX.Shared.Collectibles.ViewModel
{
    public enum CardAskState
    {
        None,
        Default,
        Asked,
        OnCoolDown,
        CoolDownClicked
    }
}
