/*
 * Reads the wall limits and main asset id from dynamic config once, in the constructor; later
 * config changes are not picked up.
 */
using DynamicConfig;

namespace BRITEVEX.Wall
{
	public class WallSettings
	{
		public const string WallMessagingType = "wall.messages";

		public WallSettings(IDynamicConfig dynamicConfig)
		{
			// The config key keeps the spelling "lenght", which must match the stored key.
			MaxMessageLength = dynamicConfig.Get<int>("wall:max_message_lenght_char");
			DefaultMessagesGettingCount = dynamicConfig.Get<int>("wall:default_messages_getting_count");
			MaxMessagesCount = dynamicConfig.Get<int>("wall:max_messages_count");
			WallMainAssetId = dynamicConfig.Get<string>("wall:main_asset_id");
		}
		
		public int MaxMessageLength { get; }
		public int DefaultMessagesGettingCount { get; }
		public int MaxMessagesCount { get; }
		/// <summary>
		/// A negated class that matches runs of characters outside ASCII letters, digits,
		/// whitespace and printable ASCII punctuation.
		/// </summary>
		public string AllowedSymbols { get { return @"[^a-zA-Z\s\d\x21-\x2f\x3a-\x40\x5b-\x60\x7b-\x7e]+"; } }

		public string WallMainAssetId { get; }
	}
}
