// Stand-in written from the program's callers: GameNRE.Model.FeaturesType is used here but not held by this program.

namespace GameNRE.Model
{
    public enum FeaturesType
    {
    }
}
