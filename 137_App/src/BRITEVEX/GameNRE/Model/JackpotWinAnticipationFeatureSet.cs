// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.JackpotWinAnticipationFeatureSet is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class JackpotWinAnticipationFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        /// <summary>
        /// Id comes from the shared CommonConstants.JackpotWinAnticipationFeatureId rather than a
        /// literal, so every set of this type reports that one id unless a subclass overrides it
        /// again.
        /// </summary>
        public override string Id => global::BRITEVEX.Machines.Slots.Games.Common.CommonConstants.JackpotWinAnticipationFeatureId;
        public JackpotWinAnticipationFeatureSet() { }
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase CreateFeatureActionSource() => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase CreateFeatureDataBuilder() => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase CreateFeatureDetector() => default;
        /// <summary>
        /// DelayFeatureType, GrandJackpotId, MaxJackpotRestoringItems and MinorJackpotId are public
        /// virtual with setters, so they can be changed after construction or overridden by a
        /// subclass.
        /// </summary>
        public virtual global::BRITEVEX.GameNRE.Model.FeaturesType DelayFeatureType { get; set; }
        public virtual int GrandJackpotId { get; set; }
        public JackpotWinAnticipationFeatureSet(global::System.Collections.Generic.Dictionary<int, string> resourceInfos, int maxJackpotRestoringItems, int minorJackpotId, int grandJackpotId, global::BRITEVEX.GameNRE.Model.FeaturesType delayFeatureType) { }
        /// <summary>
        /// This overload names its jackpot ids minorJackpotAnticipationId and
        /// grandJackpotAnticipationId. In place of the first overload's single delay feature type,
        /// it takes dynamic personal-jackpot arguments, an anticipationHolderId and a
        /// useJackpotIdPrefix flag.
        /// </summary>
        public JackpotWinAnticipationFeatureSet(global::System.Collections.Generic.Dictionary<int, string> resourcePaths, int maxJackpotRestoringItems, int minorJackpotAnticipationId, int grandJackpotAnticipationId, dynamic delayedPersonalJackpot, dynamic keysByMachineId, string anticipationHolderId, bool useJackpotIdPrefix) { }
        public virtual int MaxJackpotRestoringItems { get; set; }
        public virtual int MinorJackpotId { get; set; }
    }
}
