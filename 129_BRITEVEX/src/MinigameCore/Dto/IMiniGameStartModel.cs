/*
 * Exposes a start model's MiniGameStartState value, read-only.
 */
namespace BRITEVEX.MinigameCore.Dto
{
    public interface IMiniGameStartModel
    {
		MiniGameStartState State { get; }
    }
}
