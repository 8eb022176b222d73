// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.DespicableWolfSixInRowPopupComponent is used here but not held by this program.
// Machine 348 puts it in the N-in-row popup's place, so it is of that kind (ShowDuringFreeSpins is the base's).
using System;
using System.Linq;
using System.Collections.Generic;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.InGameNotifications.API.Contracts.Repository;
using BRITEVEX.Machines.Common.ProjectServices.Analytics;
using BRITEVEX.Machines.Common.ProjectServices.Analytics.EventArguments;
using BRITEVEX.Machines.Slots.Components.Common;
using BRITEVEX.Machines.UI;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotTournaments;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.SlotTournaments.Model.Response;
using BRITEVEX.SlotTournaments.Model.Utils;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public partial class DespicableWolfSixInRowPopupComponent : NInRowPopupComponent
    {
        public DespicableWolfSixInRowPopupComponent(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, CommandFactory commandFactory, IFeatureProvider featureProvider, IInGameNotificationsRepositoryProducer inGameNotificationsRepository, EventBusExtensions.Commands.GenericCommandProxy commandProxy)
            : base(uiFactory, loadingOverlayFactory, commandFactory, featureProvider, inGameNotificationsRepository, commandProxy) { }
    }
}
