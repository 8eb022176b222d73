/*
 * Wraps a golden star stamp scene as a stamp view. Each of the three Show calls posts a named
 * event to the star control's state machine, which switches the star between full, empty and last.
 * InitializeComponents finds the star and its last-stamp text in the loaded scene before base
 * initialization runs, and the Show calls need that lookup to have run.
 */
namespace BRITEVEX.StampCards.View.PaymentPageFacelift
{
    using ContentSystem.Scenes;
    using Monosyne.Content;
    using Monosyne.Scene.V3;
    using Monosyne.Ext;

    using SF.Common.UI;

    [SceneResource("StampCardsIndication/sceneStampGoldenStar.object", ScreenConstructor.CreateV4Version, SceneVersion.V2)]
    public class PaymentPageFaceliftGoldenStampView : UIControlV3, IPaymentPageFaceliftStampView
    {
                 public ControlNode _stampStar;
                 public MultilineBitmapTextNode _txtLastStamp;
                 public PaymentPageFaceliftGoldenStampView(ContainerNode rootNode, IHierarchicContentManager contentManager)
                 : base(rootNode, contentManager)  { }
                 public AbstractNode Node => this; 
		public void ShowFull() => StampStar_FullStamp();
		public void ShowEmpty() => StampStar_EmptyStamp();
		public void ShowLast() => StampStar_LastStamp();
                 public void StampStar_FullStamp() => _stampStar.PostStateMachineEvent("fullStamp");
                 public void StampStar_EmptyStamp() => _stampStar.PostStateMachineEvent("emptyStamp");
                 public void StampStar_LastStamp() => _stampStar.PostStateMachineEvent("lastStamp");

                 protected override void InitializeComponents()
                 {
                     _stampStar = _sceneObject.FindById<ControlNode>("stampStar");
                     // The text node is searched under the star rather than the whole scene, so it
                     // must be a descendant of stampStar.
                     _txtLastStamp = _stampStar.FindById<MultilineBitmapTextNode>("txtLastStamp");
                     base.InitializeComponents();
                 }
    }
}
