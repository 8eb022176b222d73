// Stand-in: the framework namespace BRITEVEX.Segmentation.API.Segments.Model (its types the program uses are in files beside this one).
namespace BRITEVEX.Segmentation.API.Segments.Model
{
}
