// Stand-in for the framework's scene object class contract (SF.Common.UI.ISceneObjectClass); 095's widget view names it
// in a using alias and uses nothing of it.
namespace SF.Common.UI
{
    public interface ISceneObjectClass
    {
    }
}
