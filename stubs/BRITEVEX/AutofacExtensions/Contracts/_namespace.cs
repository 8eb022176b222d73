// Stand-in: the framework namespace BRITEVEX.AutofacExtensions.Contracts (its types the program uses are in files beside this one).
namespace BRITEVEX.AutofacExtensions.Contracts
{
}
