/*
 * Names the text asset keys for the mascot item list headers, and MainAssets collects all seven so
 * they can be requested together.
 */
namespace BRITEVEX.ClansMascot.Common.Config
{
	public class ClansMascotAssetsConst
	{
		public const string      HeaderProgressHeadline           = "HeaderProgressHeadline";
		public const string      HeaderProgressSubtitle           = "HeaderProgressSubtitle";
		public const string      HeaderProgressImageUrl           = "HeaderProgressImageUrl";
		public const string      HeaderOnlyBasicCompletedHeadline = "HeaderOnlyBasicCompletedHeadline";
		public const string      HeaderOnlyBasicCompletedSubtitle = "HeaderOnlyBasicCompletedSubtitle";
		public const string      HeaderAllCompletedHeadline       = "HeaderAllCompletedHeadline";
		public const string      HeaderAllCompletedSubtitle       = "HeaderAllCompletedSubtitle";

		/// <summary>
		/// UpdateClansMascotInfoCommand requests exactly this list, so a new header key has to be
		/// added here to be fetched.
		/// </summary>
		public static readonly string[] MainAssets = {
			HeaderProgressHeadline,
			HeaderProgressSubtitle,
			HeaderProgressImageUrl,
			HeaderOnlyBasicCompletedHeadline,
			HeaderOnlyBasicCompletedSubtitle,
			HeaderAllCompletedHeadline,
			HeaderAllCompletedSubtitle
		};
	}
}
