/*
 * Read access to stored chase states by chase id with a presence check, plus the arena parallax
 * layout config, which has its own setter.
 */
using SF.Common.View.ParallaxLayout.Data;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Common.Storage
{
    public interface IXHuntStateStorage
    {
        ParallaxLayoutConfig ArenaLayoutConfig { get; }
        void SetArenaLayoutConfig(ParallaxLayoutConfig layoutConfig);

        XHuntChaseState GetChaseState(string chaseId);
        bool HasChaseState(string chaseId);
    }
}
