namespace BRITEVEX.MacauBonus.BonusGameContainer.Models {

    using System.Linq;

    using global::BonusGame.Api.Model.Dto.V1;

    using BRITEVEX.BonusGame.Common;

    /// <summary>
    /// The macau bonus card.
    /// </summary>
    public class MacauBonusCard {

        #region Fields

        /// <summary>
        /// The id.
        /// </summary>
        public int Id;

        /// <summary>
        /// The card value.
        /// </summary>
        public MacauBonusCardValue CardValue = new MacauBonusCardValue();

        /// <summary>
        /// A value indicating whether selected.
        /// </summary>
        public bool Selected;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MacauBonusCard"/> class.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <param name="combinations">
        /// The combinations.
        /// </param>
        public MacauBonusCard(ItemDto item, CombinationDto[] combinations) {
            // The item's loose info payload is converted with Newtonsoft's ToObject. Fields
            // missing from the payload keep their defaults, so selected is false and feature is
            // unset.
            var itemInfo = item.info.ToObject<MacauBonusItemInfoDto>();

            // The selection flag comes straight from the server's item info. It is set before the
            // combination lookup and does not depend on whether a combination is found.
            this.Selected = itemInfo.selected;

            // This finds the first combination that lists this item's feature. If no combination
            // matches, combinationDto is null and the card keeps the default value of modification
            // None and value 0, which maps to the "up" card state. Empty combinations also lead to
            // the default, but a null array or a combination with null features would throw.
            var combinationDto = combinations.FirstOrDefault(c => c.features.Any(f => f.id == itemInfo.feature));

            // The card id is always the server item id, whether or not a combination matched.
            this.Id = item.itemId;
            if (combinationDto != null) {
                var combinationInfo = combinationDto.info.ToObject<MacauBonusCombinationInfoDto>();
                // An explicit subType takes priority. Otherwise the first reward's type is used,
                // and First throws if that combination has no rewards. The resulting string must
                // be a key of ModificationResponseMap, or the indexer below throws
                // KeyNotFoundException.
                var type = combinationInfo.subType ?? combinationDto.rewards.First().type;
                // The integer value from the combination info is widened to double. For example,
                // "PLUS_SPINS" with value 2 becomes PlusTwoSpins with 2.0.
                this.CardValue = new MacauBonusCardValue(
                    MacauBonusConstants.ModificationResponseMap[type],
                    combinationInfo.value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MacauBonusCard"/> class.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        private MacauBonusCard(MacauBonusCard item) {
            // The copy constructor is private so that copies are made only through Clone.
            this.Id = item.Id;
            this.Selected = item.Selected;
            // The value object is copied rather than shared, so changing a clone's modification or
            // value leaves the original card untouched.
            this.CardValue = new MacauBonusCardValue(item.CardValue);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The clone.
        /// </summary>
        /// <returns>
        /// The <see cref="MacauBonusCard"/>.
        /// </returns>
        public MacauBonusCard Clone() {
            // This returns a copy whose CardValue is an independent object. Id and Selected are
            // plain values and are copied as they are.
            return new MacauBonusCard(this);
        }

        #endregion

    }

}
