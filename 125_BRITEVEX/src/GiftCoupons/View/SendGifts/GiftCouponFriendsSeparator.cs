/*
 * Serves as a divider row in the friend picker list, built from its own scene object; it accepts
 * any model and shows nothing from it.
 */
using Monosyne.Content;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;

namespace BRITEVEX.GiftCoupons.View.SendGifts
{
    [SceneResource("GiftCoupon/Popups/sceneFriendPickerSeparator.object", ScreenConstructor.PlayerScreen)]
    public class GiftCouponFriendsSeparator : ScrollItemNode, IDataView<object>
    {
        public GiftCouponFriendsSeparator(AbstractNode sceneObject, IHierarchicContentManager contentManager)
            : base(sceneObject, contentManager)
        {
        }
        
        /// <summary>
        /// Both model and tag are ignored because the separator has no data-bound content.
        /// </summary>
        public void SetData(object model, int tag)
        {
        }
        
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
