/*
 * Exposes container nodes used as placeholders for the coins and gems indications.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.LevelMap.SurpriseGift.Contract
{
    public interface ILevelMapExternalAnimationsParameters
    {
        ContainerNode CoinsIndicationPlaceholder { get; }
        ContainerNode GemsIndicationPlaceholder { get; }
    }
}
