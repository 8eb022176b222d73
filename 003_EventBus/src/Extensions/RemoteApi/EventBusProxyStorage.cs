/*
 * Tracks pending command calls by id. Each entry pairs the TaskCompletionSource the caller awaits
 * with the subscription listening for its reply. Creating and completing entries take the same
 * lock, so replies arriving on other threads see both maps in step.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EventBus.Extensions.RemoteApi
{
    public class EventBusProxyStorage
    {
        private readonly Dictionary<string, TaskCompletionSource<object>> _idToSource = new Dictionary<string, TaskCompletionSource<object>>();
        private readonly Dictionary<string, IDisposable> _idToToken = new Dictionary<string, IDisposable>();
        
        private readonly object _locker = new object();

        public Task<object> CreateCommandProxyWaitTask(string id, IDisposable token)
        {
            TaskCompletionSource<object> source = new TaskCompletionSource<object>();
            
            lock (_locker)
            {
                // Both maps always hold the same ids, so a duplicate id throws ArgumentException
                // at this first Add, before either map changes.
                _idToToken.Add(id, token);
                _idToSource.Add(id, source);
            }
            
            return source.Task;
        }

        public void SetCommandResult(GuidableObject<object> param)
        {
            lock (_locker)
            {
                // A reply whose id is not pending, such as a second reply for the same call,
                // completes nothing and disposes nothing.
                if (_idToSource.ContainsKey(param.Id))
                {
                    _idToSource[param.Id].TrySetResult(param.Payload);
                    _idToSource.Remove(param.Id);
                }

                if (_idToToken.ContainsKey(param.Id))
                {
                    _idToToken[param.Id].Dispose();
                    _idToToken.Remove(param.Id);
                }
            }
        }
    }
}
