/*
 * Loads the coin scene and exposes its coin node as _coin. InitializeComponents resolves that node
 * before the base initialization runs, and the view adds no behaviour of its own.
 */
using JetBrains.Annotations;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.StampCards.View.PaymentPageFacelift
{
	[SceneResource("StampCardsIndication/sceneCoin.object", ScreenConstructor.DefaultFactory)]
	public partial class PaymentPageFaceliftStampCoinView : UIControlV3
	{
		public PaymentPageFaceliftStampCoinView([NotNull] ContainerNode rootNode, [NotNull] IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
		}
	}


	public partial class PaymentPageFaceliftStampCoinView //Controls members initialization
	{

		protected override void InitializeComponents()
		{
			_coin = _sceneObject.FindById<ControlNode>("coin");
			base.InitializeComponents();
		}
	}

	public partial class PaymentPageFaceliftStampCoinView
	{
		public ControlNode _coin;

	}
}
