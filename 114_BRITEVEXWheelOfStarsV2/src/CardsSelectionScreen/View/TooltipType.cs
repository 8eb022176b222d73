/*
 * Tooltip kinds; the three wheel kinds are small integers and the rest are single bits.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    public enum TooltipType
    {
        FirstWheel              = 0x0000,
        SecondWheel             = 0x0001,
        ThirdWheel              = 0x0002,
        SuperStarDefault        = 0x0004,
        SuperStarActivated      = 0x0008,
        SuperStarForced         = 0x0010,
        StarsForced             = 0x0020,
        BothForced              = 0x0040,
        ChooseForMeTouched      = 0x0080,

        /// <summary>
        /// Equals 0xFC, so ANDing it with any of the wheel values 0, 1 or 2 gives zero.
        /// </summary>
        AllForced               = SuperStarForced | StarsForced | BothForced | SuperStarDefault | SuperStarActivated | ChooseForMeTouched
    }
}
