/*
 * Shows one set tile in the album list and binds the nodes of its scene to the base list item.
 * InitializeComponents looks up the nodes by id and hands some of them to the base through the
 * overridden properties. UpdateIndication shows the ace marker when any card of the set has an
 * available ace with games. It shows the branded badge only for branded sets from the second album
 * of the first collection onward. The badge image node is created once and reused, and each update
 * loads the badge URL into it.
 */
using System.Linq;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.UI.ModelView;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.Shared.Collectibles.Settings;
using BRITEVEX.Shared.Collectibles.ViewModel;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.TextResources;

namespace BRITEVEX.SlotoCards.Set.UI
{
    [SceneResource("SlotoCards/Album/sceneSlotoCardsAlbumItem.object", ScreenConstructor.V3)]
    public class SetsListItem : BaseSetsListItem
    {
        private WebImageCachedNode _brandedBadgeImage;
        public ButtonNode _setIcon;
        public BitmapTextNode _testCounterPuzzle;
        public ControlNode _aceIndication;
        public ControlNode _cardNumber;
        public ControlNode _wildIndication;
        public ColorCorrectionNode _setContainer;
        public BitmapTextNode _cardNumbers;

        public override ButtonNode SetIcon => _setIcon;
        public override ColorCorrectionNode SetContainer => _setContainer;
        public override BitmapTextNode CardNumbers => _cardNumbers;

        public SetsListItem(AbstractNode sceneObject,
            IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader,
            SlotoCardsUrlResolver slotoCardsUrlResolver)
            : base(sceneObject, contentManager, webImageLoader, slotoCardsUrlResolver)
        {
        }

        protected override void UpdateIndication(SetViewModel model)
        {
            // Hidden unless at least one card of the set has IsAvailableAceWithGames set.
            _aceIndication.Hidden = !model.Model.Cards.Any(card => card.IsAvailableAceWithGames);
            UpdateBranded(model);
        }

        private void UpdateBranded(SetViewModel model)
        {
            // Non-branded sets, and sets whose album id is below that of the second album of the
            // first collection, hide the badge and load nothing.
            if (!model.Model.IsBranded
                || model.Model.AlbumId < CollectiblesSettings.FirstCollection.SecondAlbum.Id)
            {
                _wildIndication.Hidden = true;
                return;
            }

            _wildIndication.Hidden = false;
            CreateBrandedBadge();
            // Loads the badge into the one reused node each time, so a later update replaces the
            // earlier image.
            _brandedBadgeImage.LoadAsync(model.Model.BrandedBadgeUrl, "SetsListItem");
        }

        private void CreateBrandedBadge()
        {
            if (_brandedBadgeImage == null)
            {
                // Created on first need only, so repeated updates do not stack badge nodes under
                // the indication node.
                _brandedBadgeImage = CreateImageNode(_wildIndication.Game, true);
                _wildIndication.AddChild(_brandedBadgeImage);
            }
        }

        /// <summary>
        /// These methods drive the icon button's scene state machine by event name.
        /// </summary>
        public void SetIcon_NoSoundHover()
        {
            _setIcon.PostStateMachineEvent("noSoundHover");
        }

        public void SetIcon_YesSoundHover()
        {
            _setIcon.PostStateMachineEvent("yesSoundHover");
        }

        public void SetIcon_Up()
        {
            _setIcon.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // The nodes are looked up before base.InitializeComponents runs, so the overridden
            // properties already return them during that call.
            _setIcon = _sceneObject.FindById<ButtonNode>("SetIcon");
            _testCounterPuzzle = _sceneObject.FindById<BitmapTextNode>("testCounterPuzzle");
            _aceIndication = _sceneObject.FindById<ControlNode>("AceIndication");
            _cardNumber = _sceneObject.FindById<ControlNode>("CardNumber");
            _wildIndication = _sceneObject.FindById<ControlNode>("wildIndication");
            // SetContainer is looked up under the set icon and CardNumbers under the card number
            // node, so those parents must be found first.
            _setContainer = _setIcon.FindById<ColorCorrectionNode>("SetContainer");
            _cardNumbers = _cardNumber.FindById<BitmapTextNode>("CardNumbers");
            base.InitializeComponents();
        }
    }
}
