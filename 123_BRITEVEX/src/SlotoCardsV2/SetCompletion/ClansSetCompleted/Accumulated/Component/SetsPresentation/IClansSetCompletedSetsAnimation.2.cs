using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsPresentation
{
    /// <summary>
    /// Shows the unlocked sets in the accumulated popup.
    /// </summary>
    internal interface IClansSetCompletedSetsAnimation
    {
        /// <summary>
        /// Attach to the view before showing the sets, and detach when done.
        /// </summary>
        void AttachToView(IClansSetCompletedAccumulatedPopup accumulatedSetsPopup);
        void DetachFromView();

        /// <summary>
        /// Initialize with the unlocked sets before showing them, and deinitialize afterwards.
        /// </summary>
        void Initialize(SetCompletionInfo[] unlockedSets);
        void Deinitialize();

        Task<Unit> ShowCompletedSets();
    }
}
