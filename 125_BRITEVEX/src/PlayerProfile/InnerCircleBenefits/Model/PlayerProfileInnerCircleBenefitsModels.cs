/*
 * Plain data types. The two DTOs describe the benefit manifest read from dynamic assets. The
 * display models feed the scroll list, and their shared abstract base lets benefit rows and
 * separator rows share one list.
 */
using System;

namespace BRITEVEX.PlayerProfile.InnerCircleBenefits.Model
{
	public class PlayerProfileInnerCircleBenefitsManifestDto
	{
		/// <summary>
		/// Starts as an empty array, not null.
		/// </summary>
		public PlayerProfileInnerCircleBenefitsDto[] innerCircleBenefits = Core.Utils.Array<PlayerProfileInnerCircleBenefitsDto>.Empty;
	}

	public class PlayerProfileInnerCircleBenefitsDto
	{
		public string key;
		public bool useDescImage;
		/// <summary>
		/// Higher values are listed first by the provider.
		/// </summary>
		public int priority;
	}

	public abstract class PlayerProfileInnerCircleBenefitsModelBase
	{
		protected PlayerProfileInnerCircleBenefitsModelBase()
		{
		}
	}

	public class PlayerProfileInnerCircleBenefitsModel : PlayerProfileInnerCircleBenefitsModelBase
	{
		public string Title;
		public string Description;
		public bool UseDescriptionImage;
		public string IconUrl;
		/// <summary>
		/// Set and read by the scroll item view to track whether this benefit's description is
		/// open.
		/// </summary>
		public bool IsExpanded;
	}

	public class PlayerProfileInnerCircleBenefitsSeparatorModel : PlayerProfileInnerCircleBenefitsModelBase
	{
	}
}
