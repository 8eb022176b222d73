// Stand-in written from the program's callers: ApiCommunication.Utils.ObjectDumper is used here but not held by this program.

namespace ApiCommunication.Utils
{
    public partial class ObjectDumper
    {
        public static dynamic Dump(dynamic response) => default;
    }
}
