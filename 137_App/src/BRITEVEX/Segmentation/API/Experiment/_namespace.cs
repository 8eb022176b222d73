// The namespace BRITEVEX.Segmentation.API.Experiment, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace BRITEVEX.Segmentation.API.Experiment
{
}
