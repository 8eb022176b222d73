// Stand-in: the framework namespace SF.Common.UI.Views (its types the program uses are in files beside this one).
namespace SF.Common.UI.Views
{
}
