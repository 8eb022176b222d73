/*
 * Collects disposables and disposes all of them together, in the order they were added.
 */
using System;
using System.Collections.Generic;

namespace BRITEVEX.XHunt.Common.Storage
{
    public class XHuntDisposableStorage: IXHuntDisposableStorage, IDisposable
    {
        private readonly List<IDisposable> _storage = new List<IDisposable>();

        public void Add(IDisposable disposable)
        {
            if (disposable != null)
            {
                _storage.Add(disposable);
            }
        }

        public void Dispose()
        {
            // If one Dispose throws, the later items are skipped and the list is not cleared.
            // After a full pass, Clear makes a repeat call do nothing.
            foreach (var disposable in _storage)
            {
                disposable.Dispose();
            }
            _storage.Clear();
        }
    }
}
