// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Extensions.SmashomaniaActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Extensions
{
    public partial class SmashomaniaActionBuilder
    {
        /// <summary>
        /// Virtual with an empty body, so unless a subclass overrides it, the call leaves the
        /// player and the features untouched.
        /// </summary>
        public virtual void AddInitAnimation(global::BRITEVEX.AnimationPlayer.Contracts.IChannelControllable arg0, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto) { }
        /// <summary>
        /// Returns null unless overridden. ActionBuilderBase.Add drops a null, so adding this
        /// result to a parallel or quick series builder adds nothing.
        /// </summary>
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildAnimationDuringReelsStart(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto) => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildFeatureAnimationAfterWinLines(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto, dynamic isAutospins) => default;
        /// <summary>
        /// Returns null typed as dynamic unless overridden. A caller that treats the result as an
        /// action gets none, and a member call on it fails at run time.
        /// </summary>
        public virtual dynamic BuildFeatureAnimation(global::BRITEVEX.AnimationPlayer.Contracts.IChannelControllable arg0, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto, bool arg2, dynamic slotEventDispatcher, bool hasBonusGames, dynamic isAutospins, global::BRITEVEX.Machines.Slots.Components.BonusGame.Contracts.IBonusGameStorage arg6) => default;
        public virtual dynamic BuildIdleToMakeRequestActions(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto, global::BRITEVEX.AnimationPlayer.Contracts.IChannelControllable arg1) => default;
        /// <summary>
        /// Also returns null unless overridden. The passed action is neither run nor wrapped here.
        /// </summary>
        public virtual dynamic TryRestoreBonusGame(global::Monosyne.Actions.Interval.AbstractIntervalAction arg0, dynamic slotEventDispatcher) => default;
    }
}
