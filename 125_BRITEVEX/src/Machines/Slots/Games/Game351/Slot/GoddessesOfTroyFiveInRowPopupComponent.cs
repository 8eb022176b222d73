/*
 * Picks the icon shown by the N-in-a-row popup from the winning lines. It takes the first non-wild
 * icon found, scanning the lines in order and the positions of each line in order, and reports it
 * with that line's length.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.ReelNetAPI;
using SF.Common.View;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InGameNotifications.API.Contracts.Repository;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.PersonalizationAdapter;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Segmentation.API;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
using SF.Common.Model.Game;

namespace BRITEVEX.Machines.Slots.Games.Game351.Slot
{
    internal class GoddessesOfTroyFiveInRowPopupComponent : NInRowPopupComponent
    {
        #region Constructors
        public GoddessesOfTroyFiveInRowPopupComponent(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, CommandFactory commandFactory, IFeatureProvider featureProvider,
            IInGameNotificationsRepositoryProducer inGameNotificationsRepository, GenericCommandProxy commandProxy)
            : base(uiFactory, loadingOverlayFactory, commandFactory, featureProvider, inGameNotificationsRepository, commandProxy)
        {
        }
        #endregion

        protected override PopupIconInfo GetIconId(Line[] winLines, SpinResponseEx response)
        {
            foreach (var line in winLines)
            {
                foreach (int index in line.IconsIndexes)
                {
                    var id = ToIconDrawId(response.ViewReels, index);
                    if (!Params.WildIcons.Contains(id))
                    {
                        // Count is the whole line's icon count, wilds included; a five-icon line
                        // reading wild, wild, then a non-wild icon 4 yields Index 4, Count 5.
                        return new PopupIconInfo() { Count = line.IconsIndexes.Count, Index = id };
                    }
                }
            }
            // Reached when there are no win lines or every icon on every line is wild.
            return PopupIconInfo.Empty;
        }
    }
}
