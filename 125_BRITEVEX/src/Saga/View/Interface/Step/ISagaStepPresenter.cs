/*
 * Contract for a step presenter that is also a customizable step. It sets a step model without
 * waiting or updates it asynchronously, and has separate calls to set up star progress,
 * customization, and status with index.
 */
using BRITEVEX.Saga.Model;
using System.Threading.Tasks;

namespace BRITEVEX.Saga.View.Interface.Step
{
    public interface ISagaStepPresenter : ICustomizableStep
    {
        string StepId { get; }

        void SetModel(SagaStepModel stepModel);

        Task UpdateModel(SagaStepModel stepModel);

        void SetStarProgress();

        void ConfigureCustomization();

        void ConfigureStepStatusAndIndex();
    }
}
