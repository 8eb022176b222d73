/*
 * Island step view with an id and a position, each read through a property and set through its own
 * method.
 */
using Monosyne;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Interface.Step
{
    public interface ISagaIslandStepView : IPresenterView
    {
        string StepId { get; }

        Vector2D Position { get; }

        /// <summary>
        /// SetPosition takes two floats, while Position returns them as a Vector2D.
        /// </summary>
        void SetPosition(float x, float y);

        void SetStepId(string id);
    }
}
