// Stand-in written from the program's callers: AnimationBuilder.CreateSeries is used here but not held by this program.

namespace AnimationBuilder
{
    public partial class CreateSeries
    {
    }
}
