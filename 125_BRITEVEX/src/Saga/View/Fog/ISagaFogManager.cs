/*
 * Contract for the fog lifecycle. InitializeFog sets up the fog asynchronously from a content
 * provider and a scale factor, reports success as a bool and takes a stop token. UpdateCloudStates
 * compares the current steps with the previous ones. Separate calls run the disappearing animation
 * and remove the clouds.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Saga.Model;

namespace BRITEVEX.Saga.View.Fog
{
    public interface ISagaFogManager
    {
        Task<bool> InitializeFog(ISagaFogContentProvider fogContentProvider,
            float scaleCoefficient, CancellationToken stopToken);

        void UpdateCloudStates(SagaStepModel[] currentSteps, SagaStepModel[] previousSteps);

        void RunCloudsDisappearingAnimation();

        void RemoveClouds();
    }

    /// <summary>
    /// This enum is separate from SagaCloudState and has no Undefined member, so its default value
    /// is Visible.
    /// </summary>
    public enum SagaFogCloudState
    {
        Visible,
        Hidden,
        Disappearing
    }
}
