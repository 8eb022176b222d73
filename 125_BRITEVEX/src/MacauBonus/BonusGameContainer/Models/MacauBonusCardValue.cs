namespace BRITEVEX.MacauBonus.BonusGameContainer.Models {

    /// <summary>
    /// The macau bonus card value.
    /// </summary>
    public class MacauBonusCardValue {

        #region Fields

        /// <summary>
        /// The modification.
        /// </summary>
        public MacauBonusCardModification Modification;

        /// <summary>
        /// The value.
        /// </summary>
        public double Value;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MacauBonusCardValue"/> class.
        /// </summary>
        /// <param name="modification">
        /// The modification.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public MacauBonusCardValue(MacauBonusCardModification modification, double value) {
            this.Modification = modification;
            this.Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MacauBonusCardValue"/> class.
        /// </summary>
        /// <param name="cardValue">
        /// The model.
        /// </param>
        public MacauBonusCardValue(MacauBonusCardValue cardValue) {
            this.Modification = cardValue.Modification;
            this.Value = cardValue.Value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MacauBonusCardValue"/> class.
        /// </summary>
        public MacauBonusCardValue() {
            // The parameterless constructor gives the "no effect" card: None with 0. This is the
            // value a card keeps when no server combination matches it.
            this.Modification = MacauBonusCardModification.None;
            this.Value = 0;
        }

        #endregion

    }

}
