// The BRITEVEX.Tutorial.Api.Dto.DigitalCamp namespace, which 130's OnBoardingTutorialController imports; no type of it is used there and no file holds one.
namespace BRITEVEX.Tutorial.Api.Dto.DigitalCamp
{
}
