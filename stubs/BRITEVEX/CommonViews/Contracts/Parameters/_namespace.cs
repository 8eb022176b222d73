// Stand-in: the framework namespace BRITEVEX.CommonViews.Contracts.Parameters (its types the program uses are in files beside this one).
namespace BRITEVEX.CommonViews.Contracts.Parameters
{
}
