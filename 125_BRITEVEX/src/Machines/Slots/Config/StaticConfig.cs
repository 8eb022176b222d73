using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Slots.Config.Dto;

namespace BRITEVEX.Machines.Slots.Config
{
    public class StaticConfig : IStaticConfig
    {
        private readonly Dto.StaticConfig _config;

        /// <summary>
        /// Keeps the DTO reference, so later edits to the DTO show through these properties.
        /// </summary>
        public StaticConfig(Dto.StaticConfig config)
        {
            _config = config;
        }

        public int[][] SpinedReels
        {
            get
            {
                return _config.reels;
            }
        }

        public int[] ReelsHeight
        {
            get
            {
                return _config.reelsHeight;
            }
        }
    }
}
