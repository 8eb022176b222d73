/*
 * Pages through an array of set states with back and next buttons, starting from a given index. It
 * raises SetChanged and exposes the current set, and an optional predicate, null by default, is
 * passed in to gate switching.
 */
using System;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter
{
    public interface ISetsPaginator
    {
        event Action<SetState> SetChanged;
        SetState CurrentSet { get; }

        void InitializeSets(SetState[] items, int initialIndex, ButtonNode back, ButtonNode next, Func<bool> switchAllowed = default);
    }
}
