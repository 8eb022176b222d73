/*
 * Contract for the accumulated popup's list of completed sets. Callers attach it to the popup,
 * initialize it with the sets, await the show task, then deinitialize and detach.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsPresentation
{
    internal interface IClansSetCompletedSetsAnimation
    {
        //========================================

        void AttachToView(IClansSetCompletedAccumulatedPopup accumulatedSetsPopup);

        void DetachFromView();

        void Initialize(SetCompletionInfo[] completedSets);

        void Deinitialize();

        Task<Unit> ShowCompletedSets();
        //========================================
    }
}
