/*
 * Supplies a fixed set of names and a few flags and numbers for a progress panel, with virtual
 * members that a subclass can override for another layout. The constructor also writes two static
 * values, IconIndex and IconSize. ProgressPaneldBalanceComponent reads these to decide whether a
 * spin's win is held back, so constructing any instance changes them for all code.
 */
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.ProgressPanel
{
    class ProgressPanelConstants
    {
        public virtual int RequiredStateId
        {
            get { return 2; }
        }

        /// <summary>
        /// Static with a private setter, so only a constructor of this class changes it. The last
        /// instance built decides the value every reader sees, and before any instance is built it
        /// holds 0.
        /// </summary>
        public static int IconIndex { get; private set; }
        public static int IconSize { get; private set; }

        /// <summary>
        /// Copies both arguments into the shared static properties rather than into instance state.
        /// For example, new ProgressPanelConstants(7, 3) makes every reader see IconIndex 7 and
        /// IconSize 3 until the next construction.
        /// </summary>
        public ProgressPanelConstants(int iconIndex, int iconSize)
        {
            IconIndex = iconIndex;
            IconSize = iconSize;
        }

        public string DigitDelimiter
        {
            get { return "_"; }
        }

        public string IconsHolder
        {
            get { return "icons_holder"; }
        }

        /// <summary>
        /// Virtual, like several members below; the non-virtual ones return the same string for
        /// every subclass.
        /// </summary>
        public virtual string ProgressPanel
        {
            get { return "bottom_panel"; }
        }

        public virtual string PointFly
        {
            get { return "point_fly"; }
        }

        public virtual string Slider
        {
            get { return "slider"; }
        }

        public virtual string FinishObject
        {
            get { return "finish"; }
        }

        public string ProgressBar
        {
            get { return "progress"; }
        }

        public string PanelWide
        {
            get { return "wide"; }
        }

        public string PanelNormal
        {
            get { return "normal"; }
        }

        public string PanelWideDisabled
        {
            get { return "grayscale_wide"; }
        }

        public virtual string PanelNormalDisabled
        {
            get { return "grayscale_normal"; }
        }

        public virtual string PointsText
        {
            get { return "points_txt"; }
        }

        public string MaxPointsText
        {
            get { return "max_points_txt"; }
        }

        public virtual string PrizeCoin
        {
            get { return "coin"; }
        }

        public virtual string TotalWinText
        {
            get { return "totalwin_txt"; }
        }

        public virtual string PrizeCoinSpinAnimation
        {
            get { return string.Empty; }
        }

        public virtual string PointFlyDuration
        {
            get { return "duration"; }
        }

        public virtual string PointFlyAnimation
        {
            get { return "fly"; }
        }

        public virtual string PointInvisibleAnimation
        {
            get { return "invis"; }
        }

        public virtual bool PointFlyAlong
        {
            get { return false; }
        }

        public virtual string SliderStaticAnimation
        {
            get { return "default"; }
        }

        public virtual string SliderMoveAnimation
        {
            get { return "move"; }
        }

        /// <summary>
        /// SliderWinAnimation, FinishMoveAnimation and FinishWinAnimation all return "win" by
        /// default, and each is overridden separately, so overriding one leaves the others
        /// unchanged.
        /// </summary>
        public virtual string SliderWinAnimation
        {
            get { return "win"; }
        }

        public string SliderShineAnimation
        {
            get { return "shine"; }
        }

        public virtual string FinishMoveAnimation
        {
            get { return "win"; }
        }

        public virtual string FinishStaticAnimation
        {
            get { return "default"; }
        }

        public virtual string FinishWinAnimation
        {
            get { return "win"; }
        }

        public string TooltipName
        {
            get { return "tooltip"; }
        }

        public string TooltipNormalShow
        {
            get { return "normal_show"; }
        }

        public string TooltipWideShow
        {
            get { return "wide_show"; }
        }

        /// <summary>
        /// Returns the same "default" string as SliderStaticAnimation and FinishStaticAnimation.
        /// </summary>
        public string TooltipHide
        {
            get { return "default"; }
        }

        public string PointStart
        {
            get { return "point_start"; }
        }
    }
}
