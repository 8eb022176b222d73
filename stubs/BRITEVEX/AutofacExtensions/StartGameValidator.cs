// Stand-in written from the program's callers: BRITEVEX.AutofacExtensions.StartGameValidator is used here but not held by this program.

namespace BRITEVEX.AutofacExtensions
{
    public partial class StartGameValidator
    {
        public partial interface IStartGameValidator
        {
        }

        public partial class StartGameTotalBetsValidator
        {
        }
    }
}
