// Stand-in for the framework's UI factory helper (SF.Common.View): a view made and initialized, or false (and no view)
// when its scene cannot be had or the token was cancelled.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem;
using ContentSystem.Scenes;

namespace SF.Common.View
{
    public static class UIFactoryTryCreateExtensions
    {
        public static async Task<KeyValuePair<bool, T>> TryCreateAndInitializeAsync<T>(this IUIFactory factory, CancellationToken token)
            where T : IDisposableOwner
        {
            try
            {
                var view = await factory.CreateAndInitializeAsync<T>(token);
                return new KeyValuePair<bool, T>(view != null, view);
            }
            catch (Exception e) when (e is ContentException || e is OperationCanceledException)
            {
                return new KeyValuePair<bool, T>(false, default(T));
            }
        }
    }
}
