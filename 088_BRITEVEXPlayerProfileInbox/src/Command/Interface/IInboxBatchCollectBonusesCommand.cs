/*
 * Contract for collecting several inbox bonus models in one asynchronous call, returning an array
 * of collect responses and accepting a cancellation token.
 */
using SF.Common.UI;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.PlayerProfile.Inbox.Command.Interface
{
    public interface IInboxBatchCollectBonusesCommand
    {
        Task<CollectUserBonusResponse[]> Execute(InboxBonusInnerModel[] models, IViewContext viewContext, CancellationToken stopToken);
    }
}
