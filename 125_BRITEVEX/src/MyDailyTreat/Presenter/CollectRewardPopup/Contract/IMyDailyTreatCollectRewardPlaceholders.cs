/*
 * Placement points for a reward popup: a coin start point and a gems placeholder container.
 */
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Contract
{
	public interface IMyDailyTreatCollectRewardPlaceholders
	{
		Vector2D CoinsStartPoint { get; }

		ContainerNode GemsIndicationPlaceholder { get; }
	}
}
