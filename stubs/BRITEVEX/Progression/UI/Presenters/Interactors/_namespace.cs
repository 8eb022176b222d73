// Stand-in: the namespace BRITEVEX.Progression.UI.Presenters.Interactors, which a file of 123 imports; its types stand beside this file.
namespace BRITEVEX.Progression.UI.Presenters.Interactors
{
}
