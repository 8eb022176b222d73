/*
 * Adapts one parsed spin block to ISpinConfig. Speeds are scaled by frame rate and screen height:
 * SpinSpeed on every read, and the per-id speeds once, in the constructor, into SpinSpeedById.
 * Negative scaled speeds are logged and still returned. Timing values come from the nested
 * spinDuration block and blink values from the wins block, so each must be present when its
 * properties are read.
 */
using System;
using System.Collections.Generic;
using ReelsEngine.BaseGame.Config;
using SF.Common.Logging;
using XLog;
using BRITEVEX.Machines.Slots.Config.Dto;

namespace BRITEVEX.Machines.Slots.Config
{
    public class SpinConfig : ISpinConfig
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("GameConfig", null);

        private readonly Dto.SpinConfig _config;
        private readonly int _fps;
        private readonly int _heightResolution;

        public SpinConfig(Dto.SpinConfig config, int fps, int heightResolution)
        {
            _config = config;
            _fps = fps;
            _heightResolution = heightResolution;

            // The dictionary must exist before UpdateSpinSpeedById writes into it, since the
            // property has no setter.
            SpinSpeedById = new Dictionary<int, int>();
            UpdateSpinSpeedById();
        }

        /// <summary>
        /// Returns the DTO's array itself, not a copy.
        /// </summary>
        public int[][] SpinedReels 
        {
            get
            {
                return _config.reels;
            }
        }

        public int SpinSpeed
        {
            get
            {
                // Integer math, multiplied first and then divided by 640: 8 * 30 * 960 / 640 =
                // 360. The product is plain int arithmetic, so large inputs can wrap to a negative
                // number, and any negative result reaches the log below.
                var spinSpeed = _config.spinSpeed*_fps*_heightResolution/640;
                if (spinSpeed < 0)
                {
                    // Only logs; the negative value is still returned.
                    Log.Error(LogCategory.Core | LogCategory.Machine, string.Format("Negative spin speed! Config.SpinSpeed = {0}, FPS = {1}, HeightResolution = {2}", _config.spinSpeed, _fps, _heightResolution));
                }
                return spinSpeed;
            }
        }

        /// <summary>
        /// Runs once from the constructor, so later changes to the DTO's dictionary do not show up
        /// here. A null spinSpeedById leaves SpinSpeedById empty.
        /// </summary>
        private void UpdateSpinSpeedById()
        {
            if (_config.spinSpeedById != null)
            {
                foreach (var keyValuePair in _config.spinSpeedById)
                {
                    var spinSpeed = (keyValuePair.Value*_fps*_heightResolution/640);
                    if (spinSpeed < 0)
                    {
                        Log.Error(LogCategory.Core | LogCategory.Machine, string.Format("Negative spin speed! Config.SpinSpeed = {0}, FPS = {1}, HeightResolution = {2}", keyValuePair.Value, _fps, _heightResolution));
                    }
                    // Keys are copied as they are; only the value is scaled.
                    SpinSpeedById[keyValuePair.Key] = spinSpeed;
                }
            }
        }

        /// <summary>
        /// The reference is fixed, but callers can still change its entries.
        /// </summary>
        public Dictionary<int, int> SpinSpeedById { get; }

        public bool UseAnticipation
        {
            get
            {
                return _config.UseAntisipation;
            }
        }

        public int[] Directions
        {
            get
            {
                return _config.directions;
            }
        }

        public int AccelerationDuration
        {
            get
            {
                return _config.spinDuration.accelerationDuration;
            }
        }

        public int SpinStartDelay
        {
            get
            {
                return _config.spinDuration.spinStartDelay;
            }
        }

        public int SpinStopDelay
        {
            get
            {
                return _config.spinDuration.spinStopDelay;
            }
        }

        public int ContinueDuration
        {
            get
            {
                return _config.spinDuration.continueDuration;
            }
        }

        public int BounceDuration
        {
            get
            {
                return _config.spinDuration.bounceDuration;
            }
        }

        public int NoWinDelay
        {
            get
            {
                // Fixed at 1000 for every spin kind; it is not read from config.
                return 1000;
            }
        }

        public int BlinkDuration
        {
            get
            {
                return _config.wins.winsBlinksDuration;
            }
        }

        public int BlinkIterations
        {
            get
            {
                // One less than the configured blink count, but at least 1: 3 gives 2, while 1, 0
                // or a negative count give 1.
                return Math.Max(_config.wins.winsBlinks - 1, 1);
            }
        }

        public int[] SymbolReels
        {
            get
            {
                return _config.superSymbolsReels;
            }
        }

        public Dictionary<int, int[][]> ReelsByFreeSpinModeId
        {
            get { return _config.reelsByFreeSpinModeId; }
        }
    }
}
