/*
 * Holds one scene background node in a readonly field; the shared Empty instance holds null, so
 * callers check Background before use.
 */
namespace BRITEVEX.Adventures.Model
{
    public class AdventuresBackgroundModel
    {
        public static readonly AdventuresBackgroundModel Empty = new AdventuresBackgroundModel(null);

        public readonly Monosyne.Scene.V3.AbstractNode Background;

        public AdventuresBackgroundModel(Monosyne.Scene.V3.AbstractNode background)
        {
            Background = background;
        }
    }
}
