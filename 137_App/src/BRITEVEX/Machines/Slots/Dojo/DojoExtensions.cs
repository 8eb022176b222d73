// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Dojo.DojoExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Dojo
{
    public static partial class DojoExtensions
    {
        /// <summary>
        /// Extension on the Wicked Heist anticipation feature set that takes a predicates
        /// aggregator. Its body is empty, so a call returns at once and changes neither argument.
        /// </summary>
        public static void ExtendDataBuilder(this global::BRITEVEX.Machines.Games.Game510.Slot.Anticipation.WickedHeistAnticipationFeatureSet self, global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.AnticipatorPredicatesAggregator arg0) { }
        /// <summary>
        /// Takes the stopped-reel-sound and twink bounce presenters. Like the method above, it
        /// returns without reading or storing either one.
        /// </summary>
        public static void SetAnticipatorPresenters(this global::BRITEVEX.Machines.Games.Game510.Slot.Anticipation.WickedHeistAnticipationFeatureSet self, global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound.StoppedReelSoundOnBounceAnticipatorPresenter arg0, global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink.TwinkOnBounceAnticipatorReelPresenter arg1) { }
    }
}
