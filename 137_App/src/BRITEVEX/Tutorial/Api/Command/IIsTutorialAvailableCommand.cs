// The tutorial feature's command contract (130's IsTutorialAvailableCommand implements it).
namespace BRITEVEX.Tutorial.Api.Command
{
    public interface IIsTutorialAvailableCommand
    {
        /// <summary>Whether the tutorial of this type is to be shown to the player now.</summary>
        bool Execute(string tutorialType);
    }
}
