// Stand-in for Browser.Ng's session storage (ISessionStorage<T>, SessionStorage<T>): the sign-in sessions the browser
// flows keep on the device, one per PathKey, under a storage name. Kept in memory for the life of the app.
using System.Collections.Generic;

namespace Browser.Ng
{
    public interface ISessionStorage<T> where T : ISession
    {
        /// <summary>The session stored under the key, or null.</summary>
        T TryLoad(string pathKey);

        /// <summary>Stores the session under its PathKey, replacing the one stored there.</summary>
        void Save(T session);

        void Remove(string pathKey);
    }

    public class SessionStorage<T> : ISessionStorage<T> where T : ISession
    {
        private readonly Dictionary<string, T> _sessions = new Dictionary<string, T>();

        public SessionStorage(string key)
        {
            Key = key;
        }

        public string Key { get; }

        public T TryLoad(string pathKey)
        {
            lock (_sessions)
                return pathKey != null && _sessions.TryGetValue(pathKey, out var session) ? session : default(T);
        }

        public void Save(T session)
        {
            lock (_sessions)
                _sessions[session.PathKey] = session;
        }

        public void Remove(string pathKey)
        {
            lock (_sessions)
                _sessions.Remove(pathKey);
        }
    }
}
