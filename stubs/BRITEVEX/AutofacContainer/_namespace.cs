// Stand-in for the BRITEVEX.AutofacContainer namespace, which 123's card trading imports; no type of it is used there.
namespace BRITEVEX.AutofacContainer
{
}
