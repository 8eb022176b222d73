// Stand-in written from the program's callers: Monosyne.ModelsRegistrator is used here but not held by this program.

namespace Monosyne
{
    public partial class ModelsRegistrator
    {
        public static dynamic DefaultModelsRegistrator { get; set; }
    }
}
