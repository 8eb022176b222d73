/*
 * Exposes a callback's outcome as a Task that callers can await.
 */
using System.Threading.Tasks;

namespace Facebook.XA.Callbacks
{
    public interface IFacebookCallback<T>
    {
        Task<T> Result { get; }
    }
}
