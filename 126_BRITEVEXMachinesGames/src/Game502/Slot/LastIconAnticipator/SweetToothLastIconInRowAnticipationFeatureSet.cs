/*
 * Last-icon-in-row anticipation for this game, with the base detector replaced by a respin-based
 * one.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.LastIconInRowAnticipation;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game502.Slot.LastIconAnticipator
{
    internal class SweetToothLastIconInRowAnticipationFeatureSet : LastIconInRowAnticipationFeatureSet
    {
        public SweetToothLastIconInRowAnticipationFeatureSet(string resourcePath, Dictionary<int,int[]> iconsRows) : base(resourcePath, iconsRows, false)
        {
        }

        /// <summary>
        /// With this override, detection depends only on the two respin flags that
        /// SweetToothRespinFeatureDetector checks.
        /// </summary>
        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new SweetToothRespinFeatureDetector();
        }
    }
}
