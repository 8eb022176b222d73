// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStopAnimationDto is used here but not held by this program.
// How the reels stop: one stop an engine, by the engine's index.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel
{
    public partial class ReelsStopAnimationDto
    {
        public ReelsStopAnimationDto() { }
        public virtual IReadOnlyList<EngineReelsStopAnimationDto> EngineReelsStopAnimationDtos { get; set; } = new EngineReelsStopAnimationDto[0];
        public virtual EngineReelsStopAnimationDto GetEngineReelsStopAnimationDto(dynamic arg0) => EngineReelsStopAnimationDtos[(int)arg0];
        public ReelsStopAnimationDto(dynamic arg0)
        {
            EngineReelsStopAnimationDtos = ((IEnumerable<EngineReelsStopAnimationDto>)arg0).ToList();
        }
    }
}
