/*
 * Contract for redeeming one promo code item through a controller, returning the same collection
 * result type as the other inbox commands.
 */
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using System.Threading.Tasks;

namespace BRITEVEX.PlayerProfile.Inbox.Command.Interface
{
    public interface IInboxRedeemPromoCodeCommand
    {
        Task<InboxGiftCollectionResult> Execute(ControllerBase controller, InboxPromoCodeInnerModel promoCodeItem);
    }
}
