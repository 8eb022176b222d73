namespace BRITEVEX.MacauBonus.BonusGameContainer.Models {

    using SF.Common.Dto;

    /// <summary>
    /// The macau bionus combination info dto.
    /// </summary>
    public class MacauBonusCombinationInfoDto : IDto {

        #region Fields

        /// <summary>
        /// The sub type.
        /// </summary>
        public string subType;

        /// <summary>
        /// The value.
        /// </summary>
        public int value;

        #endregion

    }

}
