/*
 * Scroll list separator that shows one of two looks chosen by its model. SetData gives the wrapper
 * an item id built from the tag and posts a Boosters or Gems state machine event.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Attributes;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.ModelView;
using SF.Common.View.Wrapper.V3;
using Monosyne.Ext;

namespace BRITEVEX.PaymentPageFacelift.View.Scroll
{
    [MultiSceneResource(ContentSystem.Scenes.SceneVersion.V_1, "PaymentPageFacelift/Main/sceneBoostersSeparator.object", "SlotoPaymentPageFacelift/Main/sceneBoostersSeparator.object")]
    [SceneResource("PaymentPageFacelift/Main/sceneBoostersSeparator.object", ScreenConstructor.V3, ContentSystem.Scenes.SceneVersion.V_1)]
    public class  PaymentPageFaceliftSeparatorItem: ScrollItemNode, IDataView<PaymentPageFaceliftSeparatorModelStub>
    {
        public ControlNode _containerWraper;
        public PaymentPageFaceliftSeparatorItem(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }
        
        public void SetData(PaymentPageFaceliftSeparatorModelStub model, int tag)
        {
            // Same pattern as PaymentPageFaceliftScrollItem.IdFormat: a tag of 7 gives
            // scrollItem_7.
            _containerWraper.Id = string.Format("scrollItem_{0}", tag.ToString());
            // Only Boosters is tested; every other separator type falls through to the Gems state.
            if (model.SeparatorType == SeparatorType.Boosters)
            {
                ContainerWraper_Boosters();
            }
            else
            {
                ContainerWraper_Gems();
            }
        }
        
        public void ContainerWraper_Boosters()
        {
            _containerWraper.PostStateMachineEvent("Boosters");
        }
    
        public void ContainerWraper_Gems()
        {
            _containerWraper.PostStateMachineEvent("Gems");
        }

        protected override void InitializeComponents()
        {
            // SetData depends on this lookup having run, since it writes the wrapper's Id.
            _containerWraper = _sceneObject.FindById<ControlNode>("ContainerWraper");

            base.InitializeComponents();
        }
    }

    /// <summary>
    /// Holds only the separator type, fixed at construction, as the data that SetData reads.
    /// </summary>
    public class PaymentPageFaceliftSeparatorModelStub
    {
        public readonly SeparatorType SeparatorType;
        
        public PaymentPageFaceliftSeparatorModelStub(SeparatorType separatorType)
        {
            SeparatorType = separatorType;
        }
    }
}
