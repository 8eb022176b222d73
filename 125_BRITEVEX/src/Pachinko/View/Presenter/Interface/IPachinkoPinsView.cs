/*
 * Pins view that takes plain and reward pin nodes and raises ChangePinToDeluxe.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Pachinko.View.Presenter.Interface
{
    public interface IPachinkoPinsView : IPresenterView
    {
        event Action ChangePinToDeluxe;

        void AddPin(AbstractNode pin);

        void AddRewardPin(AbstractNode pin);
    }
}
