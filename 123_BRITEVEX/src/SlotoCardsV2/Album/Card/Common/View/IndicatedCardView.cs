/*
 * A control backed by a scene file that holds a card view and its indication view under the
 * EmptySetItem node and passes paired view data to both. InitializeComponents looks the node up,
 * Init must attach the two child views before SetData is called, and disposing detaches the
 * control from its parent.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions;


namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View {
    [SceneResource("SlotoCardsVer2/CardContainer/sceneSlotocardContainer.object")]
    public class IndicatedCardView : UIControlV3, IIndicatedCardView {
        private ICardView _cardView;
        private ICardIndicationView _cardIndicationView;
        public ControlNode _emptySetItem;


        public IndicatedCardView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager) {
            if (_cardIndicationView != null) {
                _emptySetItem.AddChild(_cardIndicationView as ContainerNode);
            }
        }

        /// <summary>
        /// The card view is added first and the indication view after it, so the indication is the
        /// later child of EmptySetItem.
        /// </summary>
        public void Init(ICardView cardView, ICardIndicationView indicationView) {
            _cardView = cardView;
            _emptySetItem.AddChild(cardView.Node);
            _cardIndicationView = indicationView;
            _emptySetItem.AddChild(_cardIndicationView.Node);
        }

        public AbstractNode Node => this;

        public void SetData(IndicatedCardViewData viewData) {
            _cardView.SetData(viewData.CardViewData);
            _cardIndicationView.SetData(viewData.IndicationViewData);
        }

        public void SetActive(bool active) {
            // Hides the control without removing it from the scene.
            Hidden = !active;
        }

        /// <summary>
        /// The size is taken from the current bounding rectangle each time it is read.
        /// </summary>
        public Size ItemSize => BoundingRect.Size();

        protected override void Dispose(bool disposing) {
            if(disposing) {
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        protected override void InitializeComponents() {
            // Init adds both child views to this node, so it must be found here before Init runs.
            _emptySetItem = _sceneObject.FindById<ControlNode>("EmptySetItem");
            base.InitializeComponents();
        }
    }
}
