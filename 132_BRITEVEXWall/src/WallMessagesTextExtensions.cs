/*
 * Fills bracketed placeholder tags in message text. Each method replaces every occurrence of one
 * tag, so the calls can be chained in any order.
 */
using System;

namespace BRITEVEX.Wall
{
	public static class WallMessagesTextExtensions
	{
		private const string SenderNameTag = "[sender_name]";
		private const string ItemNameTag = "[item_name]";
		private const string RequesterNameTag = "[requester_name]";
		private const string ItemAmountTag = "[item_amount]";

		/// <summary>
		/// Calling this on a null text throws; a null name removes the tag, because string.Replace
		/// treats a null replacement as empty.
		/// </summary>
		public static string FormatSenderName(this string text, string name)
		{
			return text.Replace(SenderNameTag, name);
		}
		
		public static string FormatItemName(this string text, string name)
		{
			return text.Replace(ItemNameTag, name);
		}

		public static string FormatRequesterName(this string text, string name)
		{
			return text.Replace(RequesterNameTag, name);
		}

		public static string FormatItemAmount(this string text, long amount)
		{
			// The amount is written without separators, so 1500 becomes "1500".
			return text.Replace(ItemAmountTag, amount.ToString());
		}
	}
}
