// The program's own contract, written from its callers: what a picker minigame set is initialized with (the picker component
// hands one context to the set, which hands it on to its data builder and its action source).
namespace BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts
{
    public interface IPickerMinigameInitializeContext : IPickerMinigameDataInitializeContext, IPickerMinigameActionInitializeContext
    {
    }
}
