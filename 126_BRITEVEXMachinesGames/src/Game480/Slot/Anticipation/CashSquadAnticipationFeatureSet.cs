/*
 * Configures reel anticipation for this game. On top of the base set built from the configs and
 * field geometry, it adds the cash-slot anticipation predicates and sets a single reel-sound
 * presenter.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation;

namespace BRITEVEX.Machines.Games.Game480.Slot.Anticipation
{
    public class CashSquadAnticipationFeatureSet : AnticipationFeatureSet
    {
        public CashSquadAnticipationFeatureSet(
            IReadOnlyList<AnticipationBaseTypeConfig> configs,
            List<GameFieldGeometryModel> gameFieldsGeometryList)
            : base(configs, gameFieldsGeometryList)
        {
            // Only the predicates aggregator is supplied; the other two builder arguments are
            // null.
            ExtendDataBuilder(new CashSlotAnticipatorPredicatesAggregator(), null, null);
            // The index list given to the presenter covers 0 through 11 except 4.
            SetAnticipatorPresenters(
                new IAnticipatorPresenter[]
                {
                    new StoppedOrderReelSoundOnBounceAnticipatorPresenter(
                        new[] {0, 1, 2, 3, 5, 6, 7, 8, 9, 10, 11})
                });
        }
    }
}
