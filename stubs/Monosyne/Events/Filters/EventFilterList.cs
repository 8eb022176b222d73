// Stand-in for the Monosyne engine's list of a node's event filters: the node's filters as a list of the engine's filters
// (125's touch handlers take it as List<AbstractEventFilter>) that is also a list of IEventFilter (as 125's payment page
// hands it on). Every filter is an AbstractEventFilter.
using System.Collections.Generic;

namespace Monosyne.Events.Filters
{
    public class EventFilterList : List<AbstractEventFilter>, IList<IEventFilter>
    {
        /// <summary>A copy of the filters (the filters may change while a copy is walked).</summary>
        public new List<AbstractEventFilter> ToList() => new List<AbstractEventFilter>(this);

        IEventFilter IList<IEventFilter>.this[int index]
        {
            get => this[index];
            set => this[index] = (AbstractEventFilter)value;
        }

        int IList<IEventFilter>.IndexOf(IEventFilter item) => item is AbstractEventFilter filter ? IndexOf(filter) : -1;

        void IList<IEventFilter>.Insert(int index, IEventFilter item) => Insert(index, (AbstractEventFilter)item);

        void ICollection<IEventFilter>.Add(IEventFilter item) => Add((AbstractEventFilter)item);

        bool ICollection<IEventFilter>.Contains(IEventFilter item) => item is AbstractEventFilter filter && Contains(filter);

        void ICollection<IEventFilter>.CopyTo(IEventFilter[] array, int arrayIndex)
        {
            for (var i = 0; i < Count; i++)
                array[arrayIndex + i] = this[i];
        }

        bool ICollection<IEventFilter>.Remove(IEventFilter item) => item is AbstractEventFilter filter && Remove(filter);

        bool ICollection<IEventFilter>.IsReadOnly => false;

        IEnumerator<IEventFilter> IEnumerable<IEventFilter>.GetEnumerator() => ((IEnumerable<AbstractEventFilter>)this).GetEnumerator();
    }
}
