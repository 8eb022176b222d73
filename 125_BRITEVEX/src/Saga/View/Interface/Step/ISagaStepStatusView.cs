/*
 * Step status view that adds its view to a given container. It shows static locked and completed
 * states and plays animations for unlocking and completion.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Interface.Step
{
    public interface ISagaStepStatusView : IPresenterView
    {
        void AddViewToContainer(ContainerNode containerNode);

        void ShowLocked();

        void ShowCompleted();

        void ShowUnlockedAnimation();

        void ShowCompletedAnimation();
    }
}
