/*
 * Tooltip reward item with an integer width, show and hide, a float X position and an icon from a
 * SkuModel.
 */
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.Saga.View.Island.Tooltip
{
    public interface ISagaStepRewardView
    {
        int Width { get; }

        void Hide();

        void Show();

        void SetPositionX(float x);

        void UpdateIcon(SkuModel reward);
    }
}
