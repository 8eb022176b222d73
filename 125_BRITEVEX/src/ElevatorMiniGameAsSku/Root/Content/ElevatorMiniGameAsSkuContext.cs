/*
 * Empty type; the root presenter receives one but never reads it.
 */
namespace BRITEVEX.ElevatorMiniGameAsSku.Root.Content
{
    public class ElevatorMiniGameAsSkuContext
    {
    }
}
