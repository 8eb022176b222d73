namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    /// <summary>
    /// Type of prize for wheels.
    /// </summary>
    public enum WheelTypeEnum
    {
        /// <summary>
        /// The upper case member names are part of the enum's values.
        /// </summary>
        REGULAR,
        SPECIAL
    }
}
