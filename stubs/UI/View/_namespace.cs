// Stand-in: the framework namespace UI.View (its types the program uses are in files beside this one).
namespace UI.View
{
}
