/*
 * Contract for collecting a single inbox bonus asynchronously within a view context, returning the
 * shared gift collection result type.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.Command.Interface
{
    public interface IInboxCollectBonusCommand
    {
        Task<InboxGiftCollectionResult> Execute(InboxBonusInnerModel model, IViewContext viewContext, CancellationToken stopToken);
    }
}
