// The tutorial feature's service contract across projects (130's TutorialServiceProxy implements it).
using System.Threading.Tasks;
using BRITEVEX.Tutorial.Api.Model;

namespace BRITEVEX.Tutorial.Api.Api
{
    public interface ITutorialServiceProxy
    {
        /// <summary>Whether the tutorial of this type is available (with cache, the tutorials are read once).</summary>
        Task<bool> HasTutorial(string type, bool cache = false);

        Task<TutorialStepModel> GetActiveStep(string type);

        /// <summary>Completes the tutorial's current step; true once done.</summary>
        Task<bool> ProcessStep(string type);
    }
}
