// Stand-in for the framework's disposable group (Core.Utils.CompositeDisposable): disposing it disposes each of its
// members once. Members may be added later (also by a collection initializer); one added after the group was disposed is
// disposed at once.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Core.Utils
{
    public sealed class CompositeDisposable : IDisposable, IEnumerable<IDisposable>
    {
        private List<IDisposable> _members;

        public CompositeDisposable(params IDisposable[] members)
        {
            _members = new List<IDisposable>(members ?? new IDisposable[0]);
        }

        public void Add(IDisposable member)
        {
            if (_members == null)
                member?.Dispose();
            else
                _members.Add(member);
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

        public IEnumerator<IDisposable> GetEnumerator() => (_members ?? new List<IDisposable>()).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
