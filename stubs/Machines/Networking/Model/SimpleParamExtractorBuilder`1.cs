// Stand-in written from the program's callers: Machines.Networking.Model.SimpleParamExtractorBuilder is used here but not held by this program.

namespace Machines.Networking.Model
{
    public partial class SimpleParamExtractorBuilder<T>
    {
        public SimpleParamExtractorBuilder() { }
        public SimpleParamExtractorBuilder(string arg0) { }
    }
}
