/*
 * Lets a presenter add an ImageStreamNode as a scroll item's regular or premium icon, with a
 * matching remove call for each of the two slots.
 */
using BRITEVEX.Presenters.Presenter;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.Dashes.Bar.View.RewardsScroll.ScrollItem
{
	public interface IDashesBarScrollItemDynamicImages : IPresenterView
	{
		void AddRegularIcon(ImageStreamNode node);
		void RemoveRegularDynamicIcon();
		void AddPremiumIcon(ImageStreamNode node);
		void RemovePremiumDynamicIcon();
	}
}
