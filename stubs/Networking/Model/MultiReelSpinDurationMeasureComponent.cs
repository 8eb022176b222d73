// Stand-in written from the program's callers: Networking.Model.MultiReelSpinDurationMeasureComponent is used here but not held by this program.

namespace Networking.Model
{
    public partial class MultiReelSpinDurationMeasureComponent
    {
    }
}
