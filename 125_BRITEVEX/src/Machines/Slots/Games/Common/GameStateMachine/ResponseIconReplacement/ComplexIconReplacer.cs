/*
 * Combines several replacers into one, running each in the given order against the same context so
 * later ones see earlier changes, and reports whether any of them replaced something.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
    public class ComplexIconReplacer : IIconReplacer
    {
        private readonly IIconReplacer[] _replacers;

        public ComplexIconReplacer(params IIconReplacer[] replacers)
        {
            _replacers = replacers;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            bool hasReplaces = false;
            foreach (var replacer in _replacers)
            {
                // The non-short-circuit |= runs every replacer even after one has reported a
                // replacement; an empty list yields false.
                hasReplaces |= replacer.TryReplaceIcons(iconReplaceContext);
            }
            return hasReplaces;
        }
    }
}
