// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.GetStickyIconsCommand is used here but not held by
// this program: the positions (linear indexes on the reels) of the response's sticky icons, from its sticky icons model.
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Icon
{
    public class GetStickyIconsCommand : ICommandWithResult<int[]>
    {
        private readonly SpinResponseEx _response;

        public GetStickyIconsCommand(SpinResponseEx response)
        {
            _response = response;
        }

        public int[] Result { get; private set; }

        public void Execute()
        {
            Result = _response.StickyIcons.StickyIcons.Select(icon => icon.Position).ToArray();
        }
    }
}
