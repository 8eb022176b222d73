// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using Monosyne.Sprite;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.Models
{
    /// <summary>What the win box shows for a won line: its text and the prize icon.</summary>
    public class WinLineIconTextModel
    {
        public WinLineIconTextModel(int winLineId, string winValue, SpriteFrameSheet iconDto)
        {
            WinLineId = winLineId;
            WinValue = winValue;
            IconDto = iconDto;
        }

        public int WinLineId { get; }
        public string WinValue { get; }
        public SpriteFrameSheet IconDto { get; }
    }
}
