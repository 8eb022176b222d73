/*
 * View for a world island path, set by a float angle and an integer length.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Interface
{
    public interface ISagaWorldIslandPathView : IPresenterView
    {
        void SetAngle(float angle);

        void SetLength(int length);
    }
}
