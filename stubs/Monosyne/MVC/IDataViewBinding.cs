// Stand-in for the Monosyne engine's item-to-view binding contract (Monosyne.MVC.IDataViewBinding), which
// DataViewBinding implements.
namespace Monosyne.MVC
{
    public interface IDataViewBinding
    {
    }
}
