/*
 * Returns the fixed table of canvas numbers and names used to set up the slot screen's canvases. A
 * new list is built on each call, so callers can change it without affecting later calls.
 */
using System.Collections.Generic;
using SF.Common.View.CanvasFactory;

namespace BRITEVEX.Machines.Controllers
{
    public static class SlotCanvasInitializationInfoProvider
    {
        public static IEnumerable<CanvasInitializationInfo> GetInfo()
        {
            // The entries are written out of numeric order and use each number from 0 to 12 once;
            // callers that need numeric order must sort.
            return new List<CanvasInitializationInfo>
            {
                new CanvasInitializationInfo(1, "SlotController.GameWrapperView"),
                new CanvasInitializationInfo(4, "SlotController.JackpotView"),
                new CanvasInitializationInfo(7, "SlotController.BottomPanelView"),
                new CanvasInitializationInfo(5, "SlotController.CashbackView"),
                new CanvasInitializationInfo(9, "SlotController.TopMostView"),
                new CanvasInitializationInfo(8, "SlotController.FeatureTopMostView"),
                new CanvasInitializationInfo(11, "SlotController.BottomPanelView"),
                new CanvasInitializationInfo(2, "SlotController.LeftPanelView"),
                new CanvasInitializationInfo(3, "SlotController.EmojiView"),
                new CanvasInitializationInfo(6, "SlotController.NotificationView"),
                new CanvasInitializationInfo(10, "SlotController.NotificationTopMostView"),
                new CanvasInitializationInfo(12, "SlotController.PopupsView"),
                new CanvasInitializationInfo(0, "SlotController.ReelContainerView"),
            };
        }
    }
}
