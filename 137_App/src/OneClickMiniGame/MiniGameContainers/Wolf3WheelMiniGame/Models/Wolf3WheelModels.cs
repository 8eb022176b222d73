using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.Wolf3WheelMiniGame.Models
{
    /// <summary>A wheel sector: its multiplier text (empty for none) and its id.</summary>
    public class Wolf3WheelSectorInfo
    {
        public readonly string Value;
        public readonly int SectorId;

        public Wolf3WheelSectorInfo(string value, int sectorId)
        {
            Value = value;
            SectorId = sectorId;
        }
    }

    /// <summary>The wheel's preview: its sectors, the win before the spin and the background (0 silver, else gold).</summary>
    public class Wolf3WheelStartModel : MiniGameStartModel
    {
        public readonly List<Wolf3WheelSectorInfo> WheelSectorsInfo;
        public readonly double InitialWin;
        public readonly int BackgroundId;

        public Wolf3WheelStartModel(List<Wolf3WheelSectorInfo> wheelSectorsInfo, double initialWin, int backgroundId,
            MiniGameStartState state) : base(state)
        {
            WheelSectorsInfo = wheelSectorsInfo;
            InitialWin = initialWin;
            BackgroundId = backgroundId;
        }
    }

    /// <summary>The spin's result: the sector stopped on, the win after it, and whether a multiplier changed it.</summary>
    public class Wolf3WheelClickModel : MiniGameClickModel
    {
        public readonly int SectorId;
        public readonly double WinValue;
        public readonly double InitialWin;
        public readonly bool IsMultiplier;
        public readonly bool IsMultiplierWin;

        public Wolf3WheelClickModel(int sectorId, double winValue, double initialWin, bool isMultiplier, bool isMultiplierWin,
            MiniGameClickState state) : base(state)
        {
            SectorId = sectorId;
            WinValue = winValue;
            InitialWin = initialWin;
            IsMultiplier = isMultiplier;
            IsMultiplierWin = isMultiplierWin;
        }
    }
}
