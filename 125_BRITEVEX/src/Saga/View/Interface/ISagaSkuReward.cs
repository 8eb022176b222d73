/*
 * Contract for a SKU reward view: shows or hides it, swaps its icon from a SkuModel, and sets its
 * position, angle and draw order.
 */
using Monosyne;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.Saga.View.Interface
{
    public interface ISagaSkuReward
    {
        void Hide();

        void Show();

        void UpdateIcon(SkuModel reward);

        void SetPosition(Vector2D position);

        void SetAngle(float angle);

        void SetDrawOrder(int order);
    }
}
