/*
 * Shares one completed set asynchronously inside a given view context, taking a stop token so the
 * work can end early.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Routing
{
    internal interface IShareSetCommand
    {
        Task<Unit> Execute(SetCompletionInfo setInfo, IViewContext viewContext, CancellationToken stopToken);
    }
}
