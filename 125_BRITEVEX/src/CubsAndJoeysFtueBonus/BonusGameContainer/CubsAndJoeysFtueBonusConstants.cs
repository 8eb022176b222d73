/*
 * Holds fixed identifiers for this bonus: one scene resource path, asset and holder ids, the
 * object ids inside that scene, and the video settings. Every object id in the mapping resolves to
 * a path inside that same scene resource.
 */
namespace BRITEVEX.CubsAndJoeysFtueBonus.BonusGameContainer
{
	using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
	using BRITEVEX.CubsAndJoeysFtueBonus.Contracts;
	using System.Collections.Generic;

	public static class CubsAndJoeysFtueBonusConstants
	{
		public const string BonusResourcePath = "PickBonus/CubsAndJoeysFtue/popups/scene@.object";
		public static string[] BonusResourcePaths = new[] {
			BonusResourcePath
		};

		public const string AssetTag = "cubs_and_joeys_ftue_bonus";
		public const string BonusGameHolderId = "FeatureTopMostHolder";

		public const int BonusGameId = 0;

		public const int FinishDelay = 1000;

		// Resource IDs
		public const string Main = "main";
		public const string BonusVideoDialog = "bonus_video_dialog";
		public const string ButtonId = "closed_btn";
		public const string WinText = "win_txt";

		/// <summary>
		/// All four ids map into the one scene resource, including the button id that the input
		/// processor asks for.
		/// </summary>
		public static readonly Dictionary<string, ObjectPath> ResourceIdMapping = new Dictionary<string, ObjectPath> {
			{Main, new ObjectPath(BonusResourcePath, Main)},
			{BonusVideoDialog, new ObjectPath(BonusResourcePath, BonusVideoDialog)},
			{WinText, new ObjectPath(BonusResourcePath, WinText)},
			{ButtonId, new ObjectPath(BonusResourcePath, ButtonId)}
		};

		/// <summary>
		/// Returns a new settings object on each call, so a model that holds or changes one does
		/// not affect others.
		/// </summary>
		public static AssetVideoDataDto GenerateVideoSettingsDto() {
			return new AssetVideoDataDto {
				AssetKey = "machineAssets499",
				AssetRegularUrlName = "ftueVideoUrl",
				AssetAdaptiveUrlName = "ftueAdaptiveVideoUrl",
				VideoHolderId = "bonus_video_holder",
				VideoVisibleScaleCoefficient = 1f,
				CancelationTimeout = 12000,
				IsNeedToStayOnLastFrame = true
			};
		}
	}
}
