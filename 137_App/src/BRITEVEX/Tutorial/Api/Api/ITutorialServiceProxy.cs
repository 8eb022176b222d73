using System.Threading.Tasks;

namespace BRITEVEX.Tutorial.Api.Api
{
    /// <summary>
    /// The tutorials as a feature asks them (130's TutorialServiceProxy): whether a tutorial of a type is to be shown, and
    /// its step taken.
    /// </summary>
    public interface ITutorialServiceProxy
    {
        Task<bool> HasTutorial(string type, bool cache = false);

        Task<bool> ProcessStep(string type);
    }
}
