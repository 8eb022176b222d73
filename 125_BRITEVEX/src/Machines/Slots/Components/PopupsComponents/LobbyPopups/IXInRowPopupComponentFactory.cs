/*
 * Factory contract that builds an XInRowPopupComponentBase from a ComponentFactory; returning the
 * base type lets an implementation hand back any derived popup component.
 */
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Logic.Managers;
using BRITEVEX.Audio.Lib.Enums;
using BRITEVEX.Eligibility.API.Models;
using BRITEVEX.Localization;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.ListenerComponents;
using BRITEVEX.Machines.Slots.Components.Popups;
using BRITEVEX.Machines.Slots.Components.Promotions.Shared;
using BRITEVEX.Machines.Slots.Games.Common.Constants;
using BRITEVEX.Machines.Utils.Runtime;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Utils.View.Settings;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups
{
    public interface IXInRowPopupComponentFactory
    {
        /// <summary>
        /// The ComponentFactory is passed on each call rather than held, so one factory instance
        /// can work with different component factories.
        /// </summary>
        XInRowPopupComponentBase Create(ComponentFactory componentFactory);
    }
}
