// Stand-in written from the program's callers: SF.Common.Controllers.Infra.ResultBase is used here but not held by this program.

namespace SF.Common.Controllers.Infra
{
    public partial class ResultBase
    {
        public ResultBase() { }
        public ResultBase(global::SF.Common.Controllers.Infra.ControllerBase controller) { }
    }
}
