// Stand-in for the framework's controller contract (SF.Common.Controllers.Infra.IControllerBase): a controller that
// others hand on as a parent (085's PlayPachinkoParams carries one); no part in the build calls a member yet.
namespace SF.Common.Controllers.Infra
{
    public interface IControllerBase
    {
    }
}
