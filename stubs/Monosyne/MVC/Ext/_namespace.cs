// Stand-in: the framework namespace Monosyne.MVC.Ext (its types the program uses are in files beside this one).
namespace Monosyne.MVC.Ext
{
}
