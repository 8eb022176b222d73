/*
 * Defines the keys under which promo popup assets are looked up, and groups the three text keys a
 * popup reads from its text dictionary.
 */
namespace BRITEVEX.FeaturePromoPopup.View
{
	public static class FeaturePromoPopupAssetsTypesComposer
	{
		#region Onscreen

		public const string Background = "backgroundUrl";
		public const string TitleTextLine0 = "titleTextLine0";
		public const string TitleTextLine1 = "titleTextLine1";
		public const string BottomText = "bottomText";

		#endregion

		public static readonly string[] DynamicTexts =
		{
		    TitleTextLine0,
            TitleTextLine1,
		    BottomText,
		};
	}
}
