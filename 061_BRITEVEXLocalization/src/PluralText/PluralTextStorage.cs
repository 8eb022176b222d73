/*
 * Holds one text per plural category in a dictionary that no method changes after construction.
 * The private constructor makes the nested Builder the only way to create one. Categories never
 * set on the builder hold an empty string.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.Localization.PluralText
{
	/// <summary>
	/// A storage for plural text.
	/// </summary>
	public class PluralTextStorage : IPluralTextStorage
	{
		public string GetText(PluralCategory category)
		{
			// A category that is not among the six added keys throws KeyNotFoundException.
			return _storage[category];
		}

		/// <summary>
		/// Each category is added once, so Add never meets a duplicate key. Default holds the
		/// "other" text.
		/// </summary>
		private PluralTextStorage(string zero, string one, string two, string few, string many, string other)
		{
			_storage.Add(PluralCategory.Zero, zero);
			_storage.Add(PluralCategory.One, one);
			_storage.Add(PluralCategory.Two, two);
			_storage.Add(PluralCategory.Few, few);
			_storage.Add(PluralCategory.Many, many);
			_storage.Add(PluralCategory.Default, other);
		}

		public class Builder : IPluralTextStorageBuilder
		{
			public IPluralTextStorageBuilder WithZeroText(string text)
			{
				_zero = text;
				return this;
			}

			public IPluralTextStorageBuilder WithOneText(string text)
			{
				_one = text;
				return this;
			}

			public IPluralTextStorageBuilder WithTwoText(string text)
			{
				_two = text;
				return this;
			}

			public IPluralTextStorageBuilder WithFewText(string text)
			{
				_few = text;
				return this;
			}

			public IPluralTextStorageBuilder WithManyText(string text)
			{
				_many = text;
				return this;
			}

			public IPluralTextStorageBuilder WithOtherText(string text)
			{
				_other = text;
				return this;
			}

			/// <summary>
			/// The current strings are passed in, but the builder is not reset; a later Build on
			/// the same builder starts from the earlier texts unless each one is set again.
			/// </summary>
			public IPluralTextStorage Build()
			{
				return new PluralTextStorage(_zero, _one, _two, _few, _many, _other);
			}

			/// <summary>
			/// Default maps to the "other" text. An enum value outside the six cases throws
			/// ArgumentOutOfRangeException and leaves the builder unchanged.
			/// </summary>
			public IPluralTextStorageBuilder WithText(PluralCategory category, string text)
			{
				switch (category)
				{
					case PluralCategory.Default:
						WithOtherText(text);
						break;
					case PluralCategory.Zero:
						WithZeroText(text);
						break;
					case PluralCategory.One:
						WithOneText(text);
						break;
					case PluralCategory.Two:
						WithTwoText(text);
						break;
					case PluralCategory.Few:
						WithFewText(text);
						break;
					case PluralCategory.Many:
						WithManyText(text);
						break;
					default:
						throw new ArgumentOutOfRangeException(nameof(category), category, null);
				}
				return this;
			}

			/// <summary>
			/// Empty-string defaults mean Build never stores a null for an unset category.
			/// </summary>
			private string _zero = string.Empty;
			private string _one = string.Empty;
			private string _two = string.Empty;
			private string _few = string.Empty;
			private string _many = string.Empty;
			private string _other = string.Empty;
		}

		/// <summary>
		/// The capacity of 6 matches the six entries the constructor adds.
		/// </summary>
		private readonly Dictionary<PluralCategory, string> _storage = new Dictionary<PluralCategory, string>(6);
	}
}
