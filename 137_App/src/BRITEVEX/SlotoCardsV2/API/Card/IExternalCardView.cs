using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.API.Card
{
    /// <summary>
    /// A small card view that other features place in their own scenes (its root node); the card view manager sets
    /// which card it shows.
    /// </summary>
    public interface IExternalCardView : IDisposable
    {
        AbstractNode RootNode { get; }
    }
}
