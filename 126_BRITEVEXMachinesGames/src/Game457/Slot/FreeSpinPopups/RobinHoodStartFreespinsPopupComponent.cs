/*
 * Start-free-spins popup for the game that suppresses the start popup on spins that trigger free
 * spins or a bonus, picks the regular or super retrigger popup by free-spin mode, and can rewrite
 * the multiplier caption of the start popup. SetRetriggerPopupsPath must be called before a
 * retrigger popup is requested, or RetriggerPopupPath is set to null.
 */
using System.Linq;
using JetBrains.Annotations;
using Monosyne.Ext.Utils;
using Monosyne.Ext.Utils.TextLocalizationProvider;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.UI.Popups;

namespace BRITEVEX.Machines.Games.Game457.Slot.FreeSpinPopups
{
    internal class RobinHoodStartFreespinsPopupComponent : CustomPathStartFreespinsPopupComponent
    {
        public bool WithMultiplierText = false;

        private string _regularRetriggerPopupPath;
        private string _superRetriggerPopupPath;

        public RobinHoodStartFreespinsPopupComponent([NotNull] IOverlayFactory loadingOverlayFactory) : base(
            loadingOverlayFactory)
        {
        }

        public void SetRetriggerPopupsPath(string regularRetriggerPopupPath, string superRetriggerPopupPath)
        {
            _regularRetriggerPopupPath = regularRetriggerPopupPath;
            _superRetriggerPopupPath = superRetriggerPopupPath;
        }

        protected override bool BeginFreeSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            // The base check runs only when the current response has no FREESPIN win-type trigger
            // and is not a bonus.
            return !CurrentResponse.FeaturesTrigger.ByWinType(FeaturesType.FREESPIN).Any() &&
                   !CurrentResponse.Bonus &&
                   base.BeginFreeSpins(current, previous);
        }

        protected override PartitionedStartFreespinsPopup GetAddFreespinsPopup()
        {
            var freespinModeId = GameEnvironment.ResponseHolder.CurrentResponse.FreeSpinModeId;

            // Mode ids 0 and 2 choose the regular path; every other id chooses the super path.
            if (freespinModeId == 0 || freespinModeId == 2)
            {
                RetriggerPopupPath = _regularRetriggerPopupPath;
            }
            else
            {
                RetriggerPopupPath = _superRetriggerPopupPath;
            }

            return base.GetAddFreespinsPopup();
        }

        protected override PartitionedStartFreespinsPopup GetStartFreeSpinsPopup()
        {
            var popup = base.GetStartFreeSpinsPopup();

            // WithMultiplierText is false by default, so the caption stays as authored unless a
            // caller turns it on.
            if (WithMultiplierText)
            {
                SetMultiplierText(popup);
            }

            return popup;
        }

        private void SetMultiplierText(PartitionedStartFreespinsPopup popup)
        {
            var node = popup.BfSearch<MultilineBitmapTextNode>("txt_multiplier");

            var multiplier = GameEnvironment.ResponseHolder.CurrentResponse.FreeSpinsMultiplier;

            // Only multipliers above 2 change the text: with 3, every "x2" in the caption becomes
            // "x3", while a missing node or a multiplier of 2 or less leaves it untouched.
            if (node != null && multiplier > 2)
            {
                node.ChangeText(node.TextRenderer.Text.Replace("x2", string.Format("x{0}", multiplier)));
            }
        }
    }
}
