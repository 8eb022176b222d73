/*
 * Creates a new animation player on every Create call, each ticking on the game's FramePulse and
 * built with 1 and an EmptyAnimationPlayerLogger; the module registers this factory as a single
 * instance.
 */
using Monosyne;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Implementations;

namespace BRITEVEX.BonusGame.Controller
{

    public class BonusGameAnimationPlayerFactory : IBonusGameAnimationPlayerFactory
    {
        private readonly Game _game;
        public BonusGameAnimationPlayerFactory(Game game)
        {
            _game = game;
        }
        public IAnimationPlayer Create()
        {
            return new AnimationPlayer.Implementations.AnimationPlayer(_game.FramePulse, 1, new EmptyAnimationPlayerLogger());
        }
    }
}
