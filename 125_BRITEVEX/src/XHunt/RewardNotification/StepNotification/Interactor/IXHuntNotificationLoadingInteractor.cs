/*
 * Cancellable loader for a single step-changed model that reports success as a bool.
 */
using BRITEVEX.XHunt.Common.Model;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.RewardNotification.StepNotification.Interactor
{
public interface IXHuntNotificationLoadingInteractor
{
Task<bool> Load(XHuntStepChangedModel model, CancellationToken token);
}
}
