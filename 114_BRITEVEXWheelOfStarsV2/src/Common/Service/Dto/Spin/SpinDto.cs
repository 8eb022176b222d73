namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Spin
{
    /// <summary>
    /// Spin reply; GetState returns the same shape.
    /// </summary>
    public class SpinDto
    {
        public bool gameFinished;

        public WheelSpinDto[] previousWheels;
        public WheelSpinDto[] nextWheels;
        /// <summary>
        /// Rewards if gameFinished
        /// </summary>
       
        public FinalRewardsDto finalRewards;
    }
    
    
    /// <summary>
    /// winningWedge matches a wedge's backend index, not its view position.
    /// </summary>
    public class WheelSpinDto : WheelDto
    {
        /// <summary>
        /// wedge, that has to be spinned during wheel.spin animation
        /// </summary>
        public int winningWedge;
    }
}
