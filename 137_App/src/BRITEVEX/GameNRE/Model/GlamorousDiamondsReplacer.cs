// Stand-in: machine 472's own icon replacer (BRITEVEX.GameNRE.Model.GlamorousDiamondsReplacer) is not in the tree and its callers show only
// that it is built from the free-spin game fields; the plain replacer: it replaces no icon (the game fields are stored only).
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.GameNRE.Model
{
    public class GlamorousDiamondsReplacer : IIconReplacer
    {
        public GlamorousDiamondsReplacer(int[] fsGameFields)
        {
            FsGameFields = fsGameFields;
        }

        public int[] FsGameFields { get; }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext) => false;
    }
}
