// Stand-in for the framework's "already collected" popup (BRITEVEX.Shared.Gifts.View.AlreadyCollectedPopup): tells the
// player a gift was collected before; its button (OkBtn) or close button (CloseBtn) closes it.
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Shared.Gifts.View
{
    [SceneResource("Gifts/Popups/sceneAlreadyCollectedPopup.object")]
    public class AlreadyCollectedPopup : PopupV3<Unit>
    {
        public AlreadyCollectedPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            OkBtn.Clicked += () => DoClose(Unit.Nothing);
            CloseBtn.Clicked += () => DoClose(Unit.Nothing);
        }

        /// <summary>The popup for a mega bonus, a star dice bonus (its texts are the scene's).</summary>
        public AlreadyCollectedPopup AsMegaBonus() => this;

        public AlreadyCollectedPopup AsStarDiceBonus() => this;

        public AlreadyCollectedPopup AsLottoBonus() => this;

        public AlreadyCollectedPopup AsLottoPremiumBonus() => this;

        public ButtonNode OkBtn { get; private set; }

        public ButtonNode CloseBtn { get; private set; }

        protected override void InitializeComponents()
        {
            OkBtn = _sceneObject.FindById<ButtonNode>("OkBtn");
            CloseBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
    }
}
