/*
 * Wraps a scene node used as an island background; the shared Empty instance holds a null
 * Background.
 */
namespace BRITEVEX.Saga.Model
{
    using Monosyne.Scene.V3;

    public class SagaIslandBackgroundModel
    {
        public static readonly SagaIslandBackgroundModel Empty = new SagaIslandBackgroundModel(null);
        public readonly AbstractNode Background;

        public SagaIslandBackgroundModel(AbstractNode background)
        {
            Background = background;
        }
    }
}
