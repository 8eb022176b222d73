/*
 * Welcome popup for the coins grab feature. Before the base popup animation runs, it writes the
 * win amount from the event info into the node with id "txt_repeatWin", formatted by a
 * ShortRangeFormatContainer.
 */
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;

namespace BRITEVEX.Machines.Games.Game502.Slot.CgPopup
{
    using TextHelpers = Monosyne.Ext.Utils.TextHelpers;
    public class SweetToothCGWelcomePopup : CashSlotWelcomeCoinGrabPopup
    {
        private readonly AbstractNode _repeatWinNode;
        private readonly RangeFormatContainer _simpleRangeFormatContainer;

        public SweetToothCGWelcomePopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
            // Looked up once at construction, and its text is replaced on each StartAnimation
            // call.
            _repeatWinNode = rootSceneObject.FindById<AbstractNode>("txt_repeatWin");
            _simpleRangeFormatContainer = new ShortRangeFormatContainer();
        }

        public override void StartAnimation(Machines.Slots.Games.Common.ShowPopupComponent.Contracts.IShowPopupEventInfo showPopupEventInfo)
        {
            // Expects a SweetToothCoinsGrabFeatureDto as the event info, because WinAmount is read
            // directly from the as-cast result.
            var dto = showPopupEventInfo as SweetToothCoinsGrabFeatureDto;
            var winAmount = dto.WinAmount;
            TextHelpers.ChangeText(_repeatWinNode, _simpleRangeFormatContainer.Format(winAmount));

            base.StartAnimation(showPopupEventInfo);
        }
    }
}
