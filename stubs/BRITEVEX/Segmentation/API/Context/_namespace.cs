// Stand-in for the BRITEVEX.Segmentation.API.Context namespace, which 132's clan wall imports; no type of it is used there.
namespace BRITEVEX.Segmentation.API.Context
{
}
