// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature.VeniceJackpotStartFreespinsPopupComponent is used here but not held by this program.
using BRITEVEX;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.Controllers.Infra;
using BRITEVEX.Machines.Controllers.Slots.PopupControllers.Lobby;
using BRITEVEX.Machines.Controllers.Slots.PopupControllers;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.UI.Popups;
using Monosyne.Scene.V3;
using Monosyne;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.Machines.Games.Game469.Slot.CoinGrabFeature
{
    public partial class VeniceJackpotStartFreespinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.PopupsComponents.DefaultStartFreespinPopupComponent
    {
        /// <summary>
        /// Forwards the overlay factory unchanged to DefaultStartFreespinPopupComponent. This
        /// partial declaration adds nothing beyond the constructor, so the popup's behaviour is
        /// inherited. A null factory is not checked here and reaches the base constructor as is.
        /// The parameter list mirrors the base one, so any change to that base constructor must be
        /// repeated on this line.
        /// </summary>
        public VeniceJackpotStartFreespinsPopupComponent(IOverlayFactory loadingOverlayFactory) : base(loadingOverlayFactory) { }
    }
}
