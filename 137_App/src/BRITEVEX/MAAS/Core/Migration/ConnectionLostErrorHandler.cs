// Stand-in written from the program's callers: BRITEVEX.MAAS.Core.Migration.ConnectionLostErrorHandler is used here but not held by this program.
// The machine's handling of a lost connection on its server calls: set (Init) whether a call that fails for want of a
// connection is made again at once and how many times in a row; a call that succeeds starts the count again.
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;

namespace BRITEVEX.MAAS.Core.Migration
{
    public partial class ConnectionLostErrorHandler
    {
        private bool _reconnectOnError;
        private int _maxReconnectsInRow;
        private int _reconnectsInRow;

        public virtual void Init(bool reconnectOnError, int maxReconnectsInRow)
        {
            _reconnectOnError = reconnectOnError;
            _maxReconnectsInRow = maxReconnectsInRow;
            _reconnectsInRow = 0;
        }

        /// <summary>Whether the call that failed so is made again at once (counted as one more try in a row).</summary>
        public virtual bool TryReconnect(Exception error)
        {
            if (!_reconnectOnError || _reconnectsInRow >= _maxReconnectsInRow || !IsConnectionLost(error))
                return false;
            _reconnectsInRow++;
            return true;
        }

        /// <summary>A call went through: the tries in a row count from zero again.</summary>
        public virtual void OnSucceeded() => _reconnectsInRow = 0;

        private static bool IsConnectionLost(Exception error)
        {
            for (var current = error; current != null; current = current.InnerException)
            {
                if (current is HttpRequestException || current is WebException || current is SocketException)
                    return true;
            }
            return false;
        }
    }
}
