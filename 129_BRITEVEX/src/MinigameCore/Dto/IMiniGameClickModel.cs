/*
 * Exposes a click model's MiniGameClickState, a flags enum.
 */
namespace BRITEVEX.MinigameCore.Dto
{
    public interface IMiniGameClickModel
    {
		MiniGameClickState State { get; }
    }
}
