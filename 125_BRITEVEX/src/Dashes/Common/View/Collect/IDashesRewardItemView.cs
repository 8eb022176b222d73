/*
 * Declares one reward item as an ISkuOwner with a ContainerNode, an int X position, and show and
 * hide calls.
 */
using Monosyne.Scene.V3;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.Dashes.Common.View.Collect
{
	public interface IDashesRewardItemView : ISkuOwner
	{
		ContainerNode View { get; }
		void SetPositionX(int positionX);
		void Show();
		void Hide();
	}
}
