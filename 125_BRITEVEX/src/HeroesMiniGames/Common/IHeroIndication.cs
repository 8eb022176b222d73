/*
 * Disposable hero indicator with a root scene node and a settable action state.
 */
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.HeroesMiniGames.Common {
    public interface IHeroIndication : IDisposable {
        void SetState(HeroActionState state);

        AbstractNode RootNode { get; }
    }
}
