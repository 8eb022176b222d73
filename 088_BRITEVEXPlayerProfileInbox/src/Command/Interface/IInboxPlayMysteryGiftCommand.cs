/*
 * Contract for playing a mystery gift from a parent controller. The coupon argument defaults to
 * null, so callers may start the play without passing a specific coupon.
 */
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.MysteryGift.API.Model;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using System.Threading.Tasks;

namespace BRITEVEX.PlayerProfile.Inbox.Command.Interface
{
    public interface IInboxPlayMysteryGiftCommand
    {
        Task<InboxGiftCollectionResult> Execute(ControllerBase parentController, IViewContext viewContext, IOverlayFactory overlayFactory, InboxCouponInnerModel coupon = null);
    }
}
