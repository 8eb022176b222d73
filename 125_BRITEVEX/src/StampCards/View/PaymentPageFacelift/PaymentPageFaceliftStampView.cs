/*
 * Wraps the single-stamp star scene as an IPaymentPageFaceliftStampView. ShowFull, ShowEmpty and
 * ShowLast each post one event to the state machine of the stampStar node: fullStamp, emptyStamp
 * and lastStamp. Node exposes the view itself.
 */
using JetBrains.Annotations;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.StampCards.View.PaymentPageFacelift
{
	[SceneResource("StampCardsIndication/sceneStampStar.object", ScreenConstructor.DefaultFactory)]
	public partial class PaymentPageFaceliftStampView : UIControlV3, IPaymentPageFaceliftStampView
	{
		public PaymentPageFaceliftStampView([NotNull] ContainerNode rootNode, [NotNull] IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
		}

		public AbstractNode Node => this;

		public void ShowFull()
		{
			StampStar_FullStamp();
		}

		public void ShowEmpty()
		{
			StampStar_EmptyStamp();
		}

		public void ShowLast()
		{
			StampStar_LastStamp();
		}

	}

	public partial class PaymentPageFaceliftStampView
	{//StateMachineEvents
		/// <summary>
		/// Each method posts its event and returns without waiting for the transition.
		/// </summary>
		public void StampStar_FullStamp()
		{
			_stampStar.PostStateMachineEvent("fullStamp");
		}

		public void StampStar_EmptyStamp()
		{
			_stampStar.PostStateMachineEvent("emptyStamp");
		}

		public void StampStar_LastStamp()
		{
			_stampStar.PostStateMachineEvent("lastStamp");
		}
	}

	public partial class PaymentPageFaceliftStampView //Controls members initialization
	{

		/// <summary>
		/// stampStar is resolved first because txtLastStamp is searched inside it, and base
		/// initialization follows once both fields are set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_stampStar = _sceneObject.FindById<ControlNode>("stampStar");
			_txtLastStamp = _stampStar.FindById<MultilineBitmapTextNode>("txtLastStamp");
			base.InitializeComponents();
		}
	}

	public partial class PaymentPageFaceliftStampView
	{
		public ControlNode _stampStar;
		public MultilineBitmapTextNode _txtLastStamp;

	}
}
