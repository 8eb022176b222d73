// The namespace BRITEVEX.Widgets.Model.Json, which 125/Widgets' scroll presenter imports; none of its types are used.
namespace BRITEVEX.Widgets.Model.Json
{
}
