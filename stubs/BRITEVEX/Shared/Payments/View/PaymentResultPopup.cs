// Stand-in for the framework's payment result popup (BRITEVEX.Shared.Payments.View.PaymentResultPopup): tells the player
// how a payment ended, with a title, a line and a button (OkBtn) that closes it.
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Shared.Payments.View
{
    [SceneResource("Payments/Popups/scenePaymentResultPopup.object")]
    public class PaymentResultPopup : PopupV3<Unit>
    {
        public PaymentResultPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public string Title { get; private set; }
        public string Line { get; private set; }
        public string ButtonText { get; private set; }

        public ButtonNode OkBtn { get; private set; }

        /// <summary>The medium "oops" look with its texts.</summary>
        public PaymentResultPopup AsMediumOops(string title, string line, string buttonText)
        {
            Title = title;
            Line = line;
            ButtonText = buttonText;
            return this;
        }

        protected override void InitializeComponents()
        {
            OkBtn = _sceneObject.FindById<ButtonNode>("OkBtn");
            OkBtn.Clicked += () => DoClose(Unit.Nothing);
            base.InitializeComponents();
        }
    }
}
