// Stand-in for the namespace BRITEVEX.ProgressMap.ViewModel, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace BRITEVEX.ProgressMap.ViewModel
{
}
