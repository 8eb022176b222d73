/*
 * Builds card views through the injected UI factory. Big and small card views take their scene
 * index from the matching scene resolver, while indicated views are composed from a wrapper, an
 * indication view and a card view that share the same size and version. External views are created
 * without a scene.
 */
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View.Big;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View.Small;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using MultiSceneResource = SF.Common.UI.MultiSceneResourceAttribute;
using ExternalCardView = BRITEVEX.SlotoCardsV2.Album.Card.Common.View.External.ExternalCardView;
using ExternalIndicatedCardView = BRITEVEX.SlotoCardsV2.Album.Card.Common.View.External.ExternalIndicatedCardView;
using CardIndicationView = BRITEVEX.SlotoCardsV2.Album.Card.Common.View.Small.CardIndicationView;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory
{
    internal class CardsViewFactory : ICardsViewFactory
    {
        private readonly IUIFactory _uiFactory;

        public CardsViewFactory(IUIFactory uiFactory)
        {
            this._uiFactory = uiFactory;
        }

        /// <summary>
        /// Example: a Frame card resolves to scene 2, which is passed with true to the multi-scene
        /// Create call.
        /// </summary>
        public ICardView CreateBigCardView(SlotoCardType slotoCardType, CardViewVersion viewVersion)
        {
            var scene = BigCardViewSceneResolver.GetSceneForCardType(slotoCardType, viewVersion);
            return this._uiFactory.Create<BigCardView, MultiSceneResource>(true, scene);
        }

        public ICardView CreateSmallCardView(SlotoCardType slotoCardType, CardViewVersion viewVersion)
        {
            var scene = SmallCardViewSceneResolver.GetSceneForCardType(slotoCardType, viewVersion);
            return this._uiFactory.Create<CardView, MultiSceneResource>(true, scene);
        }

        /// <summary>
        /// Defaults give a small, new-version view. Example: Puzzle, Small, Old gives an indication
        /// view with scene 1 and a card view with scene 4 from the old small-card table.
        /// </summary>
        public IIndicatedCardView CreateIndicatedCardView(SlotoCardType cardType, CardViewType cardViewType = CardViewType.Small, CardViewVersion cardViewVersion = CardViewVersion.New)
        {
            // The wrapper is created and initialized first, then its two children are built and
            // handed to it through Init.
            var ret = this._uiFactory.CreateAndInitialize<IndicatedCardView>();
            var cardIndicationView = this.CreateCardIndicationView(cardViewType, cardViewVersion);
            var cardView = this.CreateCardView(cardType, cardViewType, cardViewVersion);
            ret.Init(cardView, cardIndicationView);

            return ret;
        }

        public IExternalCardView CreateExternalCardView()
        {
            // External views take no card type or version and are created with false and a null
            // scene.
            return this._uiFactory.Create<ExternalCardView>(false, null);
        }

        public IExternalCardView CreateExternalIndicatedCardView()
        {
            return this._uiFactory.Create<ExternalIndicatedCardView>(false, null);
        }

        /// <summary>
        /// Only small indication views choose a scene, 0 for New and 1 for any other version. Every
        /// other view type falls to the single-scene big indication view.
        /// </summary>
        private ICardIndicationView CreateCardIndicationView(CardViewType cardViewType, CardViewVersion viewVersion)
        {
            switch (cardViewType)
            {
                case CardViewType.Small:
                    int scene = viewVersion == CardViewVersion.New ? 0 : 1;
                    return this._uiFactory.Create<CardIndicationView, MultiSceneResource>(true, scene);
                default:
                    return this._uiFactory.Create<BigCardIndicationView>(false, null);
            }
        }

        /// <summary>
        /// Any view type other than Small produces a big card view, so new enum values end up here
        /// as big.
        /// </summary>
        private ICardView CreateCardView(SlotoCardType cardType, CardViewType cardViewType, CardViewVersion cardViewVersion)
        {
            switch (cardViewType)
            {
                case CardViewType.Small:
                    return this.CreateSmallCardView(cardType, cardViewVersion);
                default:
                    return this.CreateBigCardView(cardType, cardViewVersion);
            }
        }
    }
}
