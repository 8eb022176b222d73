// The tutorial feature's debug step handler contract (130's DebugTutorialHandler): a handler that shows every step.
namespace BRITEVEX.Tutorial.Api.Handler
{
    public interface IDebugTutorialHandler : ITutorialHandler
    {
    }
}
