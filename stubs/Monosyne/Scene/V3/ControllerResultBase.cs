// Stand-in written from the program's callers: Monosyne.Scene.V3.ControllerResultBase is used here but not held by this program.

namespace Monosyne.Scene.V3
{
    public partial class ControllerResultBase
    {
        public ControllerResultBase() { }
        public virtual global::SF.Common.Controllers.Infra.ControllerBase Controller { get; set; }
        /// <summary>A result of the controller that gives it (the one its handler removes or reads the stop token of).</summary>
        public ControllerResultBase(dynamic controller) { Controller = (object)controller as global::SF.Common.Controllers.Infra.ControllerBase; }
    }
}
