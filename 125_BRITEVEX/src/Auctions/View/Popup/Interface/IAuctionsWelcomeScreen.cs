/*
 * Presenter view contract that adds a single parameterless Opened event.
 */
namespace BRITEVEX.Auctions.View.Popup.Interface
{
    using System;
    using BRITEVEX.Presenters.Presenter;

    public interface IAuctionsWelcomeScreen: IPresenterView
    {
        event Action Opened;
    }
}
