/*
 * Welcome step data that adds no members to the shared popup data base.
 */
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Welcome.Model
{
	public class WelcomeStepData : SlotoCardsPopupAdditionalDataBase
	{
		#region Constructors and destructors

		public WelcomeStepData()
		{
		}

		#endregion
	}
}
