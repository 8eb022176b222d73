/*
 * Declares a disposable provider that precaches reward image nodes for a state model and looks
 * them up by reward type, milestone index and bundle id, plus settings that record whether a
 * model's complete animation was shown.
 */
using BRITEVEX.DashPoints.API.Model;

namespace BRITEVEX.Dashes.Bar
{
    public interface IDashesBarScrollItemImagesProvider : System.IDisposable
    {
        System.Threading.Tasks.Task PrecacheNodes(DashPointsStateModel model, System.Threading.CancellationToken
            stopToken);

        bool TryGetImageNode(DashPoints.API.Enum.DashPointsRewardType type, int milestoneIndex, string bundleId,
            out SF.Common.UI.Controls.V3.ImageStreamNode stream);
    }

    public interface IDashesBarSettings
    {
        void MarkCompleteAnimationAsShown(DashPointsStateModel model);
        bool IsCompleteAnimationShown(DashPointsStateModel model);
    }
}
