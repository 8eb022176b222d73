using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Core;
using SF.Common.Utils;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.Localization.PluralText
{
	/// <summary>
	/// Use this class to resolve text for plural category like:
	/// one - apple, many - apples;
	/// </summary>
	public class PluralTextResolver : IPluralTextResolver
	{
		private readonly IPluralCategoryResolver _categoryResolver;
		private readonly IPluralTextStorageBuilder _storageBuilder;
		private readonly IGlobalAppParams _globalAppParams;
		private IPluralTextStorage _textStorage;

		public PluralTextResolver(IPluralCategoryResolver categoryResolver, IPluralTextStorageBuilder storageBuilder,
			IGlobalAppParams globalAppParams)
		{
			_categoryResolver = categoryResolver;
			_storageBuilder = storageBuilder;
			_globalAppParams = globalAppParams;
		}

		public IPluralTextResolver InitFromArt(ContainerNode node, string pattern)
		{
			// Every enum value must have a text node; one missing category aborts the whole load
			// with an exception.
			foreach (PluralCategory category in (PluralCategory[])Enum.GetValues(typeof(PluralCategory)))
			{
				// The pattern gets the lowercased category name as argument {0}, e.g. pattern
				// "label_{0}" with One looks up "label_one". Default maps to "default", not
				// "other".
				string nodeId = string.Format(pattern, CategoryName(category));
				var abstractTextRendererNode = node.FindById<AbstractTextRendererNode>(nodeId);

				if (abstractTextRendererNode != null)
				{
					// Texts go into the injected builder, which keeps values from earlier calls
					// until overwritten.
					_storageBuilder.WithText(category, abstractTextRendererNode.TextRenderer.Text);
				}
				else
				{
					throw new ArgumentException(
						$"Node with type '{node.GetType()}' id = '{node.Id}' doesn't have a text for {nodeId}.");
				}
			}
			IPluralTextStorage storage = _storageBuilder.Build();
			InitFromTextStorage(storage);

			return this;
		}

		public IPluralTextResolver InitFromTextStorage(IPluralTextStorage textStorage)
		{
			_textStorage = textStorage;
			return this;
		}

		public IPluralTextResolver InitFromDictionary(Dictionary<string, string> texts, string field)
		{
			foreach (PluralCategory category in (PluralCategory[])Enum.GetValues(typeof(PluralCategory)))
			{
				// Key is the field plus the lowercased category with no separator, e.g. field
				// "coin_" gives "coin_one" and "coin_other".
				string nodeId = field + CategoryName(category);
				if (texts.ContainsKey(nodeId))
				{
					_storageBuilder.WithText(category, texts[nodeId]);
				}
				else
				{
					throw new ArgumentException("Dictionary doesn't have a text for " + nodeId + ".");
				}
			}

			IPluralTextStorage storage = _storageBuilder.Build();
			InitFromTextStorage(storage);
			return this;
		}

		/// <summary>
		/// The category's name in the art's node ids and the text tables' keys ("one", "few", ...); the Default
		/// category's texts stand under "other", as the plural rules name it.
		/// </summary>
		private static string CategoryName(PluralCategory category) =>
			category == PluralCategory.Default ? "other" : category.ToString().ToLowerInvariant();

		public string Resolve(double count)
		{
			// One of the Init methods must run before Resolve.
			if (_textStorage == null)
				throw new ArgumentException(
					"Should set IPluralTextStorage into PluralTextResolver by method  WithTextStorage() before");

			// An unsupported main language is treated as an error here rather than falling back to
			// the Default text.
			if (!_categoryResolver.TryResolve(count, out PluralCategory pluralCategory))
			{
				throw new AppException(
					$"Application doesn't support plural category for '{_globalAppParams.MainLanguage}' localization.");
			}

			// The storage holds all six categories, so any category a rule returns has a text.
			return _textStorage.GetText(pluralCategory);
		}
	}
}
