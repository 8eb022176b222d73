/*
 * Describes one extra prize. The game-mania flag picks between a ready machine icon node and an
 * icon URL.
 */
using Monosyne.Ext;
using SF.Common.Network;
using BRITEVEX.Images.Api;

namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Models
{
    internal class WOSAdditionalRewardModel
    {
        public bool IsGameMania;
        public Monosyne.Scene.V3.AbstractNode MachineIcon;
        public string AdditionalIconUrl;
    }
}
