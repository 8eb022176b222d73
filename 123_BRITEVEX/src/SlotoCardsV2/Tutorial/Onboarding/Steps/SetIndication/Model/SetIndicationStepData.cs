/*
 * Immutable data for the indication step: the target rectangle and the scale the view multiplies
 * it by, both set once in the constructor.
 */
using Monosyne;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIndication.Model
{
	public class SetIndicationStepData : SlotoCardsPopupAdditionalDataBase
	{
		#region Properties

		public Rectangle Rect { get; }
		public Vector2D Scale { get; }

		#endregion

		#region Constructors and destructors

		public SetIndicationStepData(Rectangle rect, Vector2D scale)
		{
			Rect = rect;
			Scale = scale;
		}

		#endregion
	}
}
