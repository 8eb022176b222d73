// Stand-in for the framework's disposable group (Core.Utils.CompositeDisposable): disposing it disposes each of its
// members once.
using System;
using System.Collections.Generic;

namespace Core.Utils
{
    public sealed class CompositeDisposable : IDisposable
    {
        private List<IDisposable> _members;

        public CompositeDisposable(params IDisposable[] members)
        {
            _members = new List<IDisposable>(members);
        }

        public void Dispose()
        {
            var members = _members;
            _members = null;
            if (members == null)
                return;
            foreach (var member in members)
                member?.Dispose();
        }
    }
}
