/*
 * Tutorial service with a synchronous step-availability check, async loading of several types, and
 * a proceed call that returns rewards.
 */
using System.Threading.Tasks;
using BRITEVEX.Tutorial.Api.Model;

namespace BRITEVEX.Tutorial.Service
{
	public interface IOptimizedTutorialService
	{
		bool IsStepAvailable(string type, int position = -1);
		Task<bool> GetTutorials(string[] tutorialTypes);
		Task<RewardModel[]> Proceed(string tutorialType);
	}
}
