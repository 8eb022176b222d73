// Stand-in for the common views' ticker sound (BRITEVEX.CommonViews.Rotation): plays the ticker's sound each time a
// sector edge comes under the pointer.
using System.Linq;
using BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts;
using Monosyne.Scene.V3;

namespace BRITEVEX.CommonViews.Rotation
{
    public class SoundTickerWheelRotationBehavior : IWheelUpdatable
    {
        private readonly ControlNode _ticker;
        private readonly Delimeter _delimeter;
        private bool _wasInDelimeter;

        public SoundTickerWheelRotationBehavior(ControlNode ticker, int sectorCount, float sectorDelimiterRadius)
        {
            _ticker = ticker;
            _delimeter = new Delimeter(CircleHelper.GetCirleSectorDegreeRange(sectorCount), CircleHelper.GetCenterDegreeOfSingleSector(sectorCount), sectorDelimiterRadius);
        }

        public void OnWheelUpdate(float angle, float velocity, float timeUntilStop)
        {
            _delimeter.OnWheelUpdate(angle, velocity, timeUntilStop);
            var inDelimeter = _delimeter.IsInDelimeter();
            if (inDelimeter && !_wasInDelimeter)
                _ticker.FindByType<SoundPlayerNode>().FirstOrDefault()?.Play();
            _wasInDelimeter = inDelimeter;
        }
    }
}
