// Stand-in written from the program's callers: SF.Common.Assets.Model.Events is used here but not held by this program.

namespace SF.Common.Assets.Model
{
    public partial class Events
    {
        public static dynamic ES { get; set; }
    }
}
