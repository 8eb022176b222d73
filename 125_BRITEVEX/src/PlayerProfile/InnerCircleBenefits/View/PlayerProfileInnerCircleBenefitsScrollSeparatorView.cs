/*
 * A scroll row for the separator entries placed between benefits. It binds to its own scene
 * resource and has nothing to display.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Model;

namespace BRITEVEX.PlayerProfile.InnerCircleBenefits.View
{
	[SceneResource("PRAS/Benefits/sceneSeparator.object", (ScreenConstructor) 2, (SceneVersion) 1)]
	public class PlayerProfileInnerCircleBenefitsScrollSeparatorView : ScrollItemNode, IDataView<PlayerProfileInnerCircleBenefitsSeparatorModel>
	{
		public PlayerProfileInnerCircleBenefitsScrollSeparatorView(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
		}

		/// <summary>
		/// Separator models carry no fields, so both the model and the tag are ignored.
		/// </summary>
		public void SetData(PlayerProfileInnerCircleBenefitsSeparatorModel model, int tag)
		{
		}

		protected override void InitializeComponents()
		{
			base.InitializeComponents();
		}
	}
}
