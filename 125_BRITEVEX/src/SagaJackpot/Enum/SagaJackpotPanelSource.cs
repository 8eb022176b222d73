/*
 * Source of the jackpot panel, Island or Machine. Island is the default value.
 */
namespace BRITEVEX.SagaJackpot.Enum
{
    public enum SagaJackpotPanelSource
    {
        Island,
        Machine
    }
}
