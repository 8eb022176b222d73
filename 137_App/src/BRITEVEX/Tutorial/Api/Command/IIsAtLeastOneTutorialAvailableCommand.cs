// The tutorial feature's command contract (130's IsAtLeastOneTutorialAvailableCommand implements it).
namespace BRITEVEX.Tutorial.Api.Command
{
    public interface IIsAtLeastOneTutorialAvailableCommand
    {
        bool Execute(string[] tutorialTypes);
    }
}
