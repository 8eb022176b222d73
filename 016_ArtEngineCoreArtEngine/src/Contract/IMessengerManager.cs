/*
 * Declares a disposable messenger that loads art data under a cancellation token and holds a
 * replaceable broadcast callback taking two strings and a dictionary.
 */
using System;

namespace ArtEngine.Core.ArtEngine.Contract
{
    public interface IMessengerManager : IDisposable
    {
        void LoadArt(object data, System.Threading.CancellationToken token);

        Action<string, string, System.Collections.Generic.Dictionary<string, object>> BroadcastMessage
        {
            get;
            set;
        }
    }
}
