// Written from the program's callers (the jackpot requestor's start and stop commands): the session's one running jackpot
// requestor. StartNew replaces the running one with a new one started with the time given; Stop ends it.
using System;

namespace BRITEVEX.Jackpot.Extensions
{
    public partial class JackpotRequestorManager : IDisposable
    {
        private readonly Func<BRITEVEX.Components.Html.JackpotRequestor> _requestorFactory;

        public JackpotRequestorManager(Func<BRITEVEX.Components.Html.JackpotRequestor> requestorFactory)
        {
            _requestorFactory = requestorFactory;
        }

        public BRITEVEX.Components.Html.JackpotRequestor Current { get; private set; }

        public virtual void StartNew(float param)
        {
            Stop();
            Current = _requestorFactory();
            Current.Start(param);
        }

        public virtual void Stop()
        {
            Current?.Dispose();
            Current = null;
        }

        public void Dispose() => Stop();
    }
}
