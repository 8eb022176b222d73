/*
 * Extends the base bonus view with handles to the text container and multiplier label inside each
 * of its two items, plus a scene-wide multiplier renderer. All of them are looked up once during
 * initialization, after the base setup.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Games.Game423.Bonus;

namespace BRITEVEX.Machines.Games.Game457.Bonus
{
	public class RobinHoodBonusView : MontezumaBonusView
	{
		public ContainerNode TextsItem0;
		public MultilineBitmapTextNode TextMultiplierItem0;
		public ContainerNode TextsItem1;
		public MultilineBitmapTextNode TextMultiplierItem1;
		public TextRendererNode TextMultiplier;

		public RobinHoodBonusView(string resourcesPath) : base(resourcesPath)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			
			TextsItem0 = Item0.FindById<ContainerNode>("texts");
			TextMultiplierItem0 = Item0.BfSearch<MultilineBitmapTextNode>("txt_multiplier");
            
			TextsItem1 = Item1.FindById<ContainerNode>("texts");
			TextMultiplierItem1 = Item1.BfSearch<MultilineBitmapTextNode>("txt_multiplier");
            
			// Uses the same id as the per-item labels but searches the whole scene and asks for a
			// TextRendererNode instead.
			TextMultiplier = Scene.BfSearch<TextRendererNode>("txt_multiplier");
		}
	}
}
