// The fake reels' reel (BRITEVEX.Machines.Slots.Components.FakeReels.Models.FakeReel), written for the reel set builder: the
// symbols of one reel strip.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Models
{
    /// <summary>
    /// Keeps one reel strip's symbols in an editable list that the rules change in place by index,
    /// insert, remove or replace. ToArray and ToList hand out only the ids for the icon enumerator.
    /// </summary>
    public class FakeReel : IFakeReel
    {
        private readonly List<ISymbolInfo> _symbols;

        public FakeReel(IEnumerable<ISymbolInfo> symbols)
        {
            // ToList gives the reel its own list, so inserts and removals here never reach the
            // caller's sequence, though the symbol objects stay shared.
            _symbols = symbols.ToList();
        }

        public ISymbolInfo this[int index]
        {
            get => _symbols[index];
            set => _symbols[index] = value;
        }

        /// <summary>The most 1x1 cells a symbol of the reel takes.</summary>
        public int MaxSimpleUnitCount => _symbols.Count == 0 ? 0 : _symbols.Max(symbol => symbol.Width * symbol.Height);

        public int Count => _symbols.Count;

        /// <summary>
        /// Each symbol is copied too, so a rule changing a copy's Id or size leaves this reel
        /// unchanged.
        /// </summary>
        public IFakeReel Copy() => new FakeReel(_symbols.Select(symbol => symbol.Copy()));

        public void RemoveAt(int index) => _symbols.RemoveAt(index);

        public int RemoveAll(Predicate<ISymbolInfo> match) => _symbols.RemoveAll(match);

        public void Insert(int index, ISymbolInfo item) => _symbols.Insert(index, item);

        public void SetRange(IEnumerable<ISymbolInfo> collection)
        {
            _symbols.Clear();
            _symbols.AddRange(collection);
        }

        /// <summary>
        /// Only ids go out: type, width and height are dropped.
        /// </summary>
        public int[] ToArray() => _symbols.Select(symbol => symbol.Id).ToArray();

        public List<int> ToList() => _symbols.Select(symbol => symbol.Id).ToList();

        public IEnumerator<ISymbolInfo> GetEnumerator() => _symbols.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
