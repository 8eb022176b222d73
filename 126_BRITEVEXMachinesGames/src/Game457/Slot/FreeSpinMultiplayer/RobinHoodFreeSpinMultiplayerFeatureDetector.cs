/*
 * Reports the multiplier feature as present for a spin when any of the show, animate or hide
 * checks in RobinHoodUtils holds, the same three checks the data builder turns into flags.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game457.Slot.FreeSpinMultiplayer
{
    public class RobinHoodFreeSpinMultiplayerFeatureDetector : FeatureDetectorBase
    {
        protected readonly List<int> DynamicMultiplayerMode;
        protected readonly RobinHoodUtils RobinHoodUtils;
        protected readonly List<int> StaticMultiplayerMode;

        public RobinHoodFreeSpinMultiplayerFeatureDetector(List<int> staticMultiplayerMode,
            List<int> dynamicMultiplayerMode)
        {
            StaticMultiplayerMode = staticMultiplayerMode;
            DynamicMultiplayerMode = dynamicMultiplayerMode;
            RobinHoodUtils = GetRobinHoodUtils();
        }

        protected virtual RobinHoodUtils GetRobinHoodUtils()
        {
            return new RobinHoodUtils();
        }

        /// <summary>
        /// All three checks run before the result is combined, so each is evaluated on every call;
        /// only the animate check takes the dynamic mode list.
        /// </summary>
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            var needAnimate = RobinHoodUtils.NeedAnimateMultiplayer(featureContext, DynamicMultiplayerMode);
            var needShow = RobinHoodUtils.NeedShowMultiplayer(featureContext);
            var needHide = RobinHoodUtils.NeedHideMultiplayer(featureContext);

            return needShow || needAnimate || needHide;
        }
    }
}
