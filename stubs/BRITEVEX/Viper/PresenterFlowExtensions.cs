// Stand-in for the framework's presenter flow start (BRITEVEX.Viper): a presenter starts a flow step from its own work
// (this.FromAsync(...)); the work starts at once and a failure, even a synchronous one, is in the returned task.
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Viper
{
    public static class PresenterFlowExtensions
    {
        public static Task<T> FromAsync<T>(this PresenterBase presenter, Func<Task<T>> work) => SF.Common.Observable.FromAsync(work);
    }
}
