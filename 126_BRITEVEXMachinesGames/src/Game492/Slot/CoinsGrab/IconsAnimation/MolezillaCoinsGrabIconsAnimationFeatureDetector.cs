/*
 * Decides whether the coins-grab icon animation applies, using a detector tree built once in the
 * constructor. A detection matches on respin icon indexes together with a respin, or on the
 * coins-grab end-of-respin detector. It also matches on regular icon indexes together with a
 * respin. CustomDetect passes each context straight to that tree.
 */
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.IconsAnimation
{
	public class MolezillaCoinsGrabIconsAnimationFeatureDetector : FeatureDetectorBase
	{
        /// <summary>
        /// This tree is reused for every detection, so it must hold no per-response state.
        /// </summary>
        readonly FeatureDetectorBase _detector;
	    
        public MolezillaCoinsGrabIconsAnimationFeatureDetector()
        {
            // The outer Or joins two branches. The first is an Or of (respin icon indexes And
            // respin) with the end-respin detector. The second is (regular icon indexes And
            // respin).
            _detector = new CompositeFeatureDetector(new FeatureDetectorBase[] {
                new CompositeFeatureDetector(new FeatureDetectorBase[] {
                    new CompositeFeatureDetector(new FeatureDetectorBase[] {
                        new ReelsIconIndexFeatureDetector(MolezillaConstants.FastCashIconRespinIndexes),
                        new RespinFeatureDetector(new FeatureRespinDetectorCommandFactory()) }, ConditionMode.And),
                    new CoinsGrabEndRespinFeatureDetector(new FeatureRespinDetectorCommandFactory()) }, ConditionMode.Or),
                new CompositeFeatureDetector(new FeatureDetectorBase[] {
                    new ReelsIconIndexFeatureDetector(MolezillaConstants.FastCashIconRegularIndexes),
                    new RespinFeatureDetector(new FeatureRespinDetectorCommandFactory()) }, ConditionMode.And) }, ConditionMode.Or);
		}

        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return _detector.Detect(featureContext);
        }
	}
}
