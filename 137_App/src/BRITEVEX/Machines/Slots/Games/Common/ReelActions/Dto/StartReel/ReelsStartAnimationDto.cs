// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStartAnimationDto is used here but not held by this program.
// How the reels start: one start an engine, by the engine's index.
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel
{
    public partial class ReelsStartAnimationDto
    {
        public ReelsStartAnimationDto() { }
        public virtual dynamic EngineReelsStartAnimationDtos { get; set; }
        public virtual dynamic GetEngineReelsStartAnimationDto(int index) => EngineReelsStartAnimationDtos[index];
        public ReelsStartAnimationDto(dynamic arg0)
        {
            EngineReelsStartAnimationDtos = ((IEnumerable<EngineReelsStartAnimationDto>)arg0).ToList();
        }
    }
}
