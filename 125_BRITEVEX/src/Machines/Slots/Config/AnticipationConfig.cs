/*
 * Exposes the anticipation block of the parsed config to the reel engine. The configured speed is
 * scaled by frame rate and screen height, and the minimum icon counts are normalized to one entry
 * per anticipation icon once, in the constructor. The other properties return the DTO's arrays and
 * values unchanged.
 */
using System.Linq;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Slots.Config.Dto;

namespace BRITEVEX.Machines.Slots.Config
{
    public class AnticipationConfig : IAnticipationConfig
    {
        private readonly AnticipationParameters _config;
        private readonly int _fps;
        private readonly int _heightResolution;
        private readonly int[] _minIconsForWin;

        public AnticipationConfig(AnticipationParameters config, int fps, int heightResolution)
        {
            _config = config;
            _fps = fps;
            _heightResolution = heightResolution;
            // With one minimum count per icon the array is used as is; otherwise its first entry
            // is repeated for every icon, so three icons with [3] give [3, 3, 3]. In that case
            // anticipationMinIconsForWin needs at least one entry.
            _minIconsForWin = _config.icons.Length == _config.anticipationMinIconsForWin.Length
                ? _config.anticipationMinIconsForWin
                : _config.icons.Select(i => _config.anticipationMinIconsForWin[0]).ToArray();
        }

        public int AnticipatedSpinSpeed
        {
            get
            {
                // Integer math, multiplied before dividing by 640: speed 10 at 60 fps and height
                // 1280 gives 10 * 60 * 1280 / 640 = 1200. Unlike SpinConfig.SpinSpeed, a negative
                // result is not logged.
                return (_config.spinSpeed * _fps * _heightResolution / 640);
            }
        }

        public int AcceleratedDuration
        {
            get
            {
                // Fixed at 20, whatever the config says.
                return 20;
            }
        }

        public int[][] AnticipationReels
        {
            get
            {
                return _config.reels;
            }
        }

        public int[] AnticipationIcons
        {
            get
            {
                return _config.icons;
            }
        }

        public int[][] AdditionalAnticipationIcons
        {
            get { return _config.additionalIcons; }
        }

        public int[] MinIconsForWin
        {
            get
            {
                return _minIconsForWin;
            }
        }

        public int ContinueDurationAnticipating
        {
            get
            {
                return _config.continueDurationAnticipating;
            }
        }

        public int ContinueDurationNotAnticipating
        {
            get
            {
                return _config.continueDurationNotAnticipating;
            }
        }
    }
}
