// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game265.Slot.BottomPanel.LovePandaEndFreespinPopupComponent is used here but not held by this program.
using BRITEVEX;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.Contracts.Operations;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Controllers.Infra;
using BRITEVEX.Machines.Controllers.Slots.PopupControllers.Lobby;
using BRITEVEX.Machines.Controllers.Slots.PopupControllers;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Sharing.API;
using Monosyne.Scene.V3;
using Monosyne;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.UI;
using SF.Common.View;
using System.Threading.Tasks;
using System;

namespace BRITEVEX.Machines.Games.Game265.Slot.BottomPanel
{
    public partial class LovePandaEndFreespinPopupComponent : global::BRITEVEX.Machines.Slots.Components.PopupsComponents.EndFreespinPopupComponent
    {
        /// <summary>
        /// Takes the end-of-free-spins popup's component holder and passes it unchanged to
        /// EndFreespinPopupComponent's constructor. This class does no setup of its own, so
        /// everything the popup draws from the holder is read by the base. This constructor's
        /// parameter list must keep matching the base's, or the forward here stops compiling. A
        /// null holder is not checked here and reaches the base as null.
        /// </summary>
        public LovePandaEndFreespinPopupComponent(EndFreespinPopupComponentHolder componentHolder) : base(componentHolder) { }
    }
}
