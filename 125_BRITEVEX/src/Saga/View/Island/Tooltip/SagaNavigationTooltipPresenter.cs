/*
 * Presenter for the navigation tooltip, which either points on to the next island or marks the
 * last one. It starts hidden. SetDataAndShowTooltip positions it, picks the variant and shows it
 * with no ignored or extra touch objects.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View.Island.Tooltip;

namespace BRITEVEX.Saga.View.Island.Tooltip
{
    public class SagaNavigationTooltipPresenter : SagaTooltipPresenterBase
    {
        public SagaNavigationTooltipPresenter([NotNull] PresenterParameters parameters, [NotNull] ITouchHookBuilder touchHookBuilder) : base(parameters, touchHookBuilder)
        {
            View.Hide();
        }

        public void SetDataAndShowTooltip(Vector2D stepPosition, float offsetX, bool hasNextIsland)
        {
            SetPositions(stepPosition, offsetX);

            if (hasNextIsland)
            {
                View.AsNextIslandTooltip();
            }
            else
            {
                View.AsLastIslandTooltip();
            }

            // The Task returned by Show is dropped here, so callers are not told when the tooltip
            // closes.
            Show(new AbstractNode[0], new AbstractNode[0]);
        }
    }
}
