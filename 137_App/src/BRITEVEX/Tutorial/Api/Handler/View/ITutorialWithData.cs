// A tutorial step view that takes data before it is shown.
namespace BRITEVEX.Tutorial.Api.Handler.View
{
    public interface ITutorialWithData<in TData>
    {
        void SetData(TData data);
    }
}
