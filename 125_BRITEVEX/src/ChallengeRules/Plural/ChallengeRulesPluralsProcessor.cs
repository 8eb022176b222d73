/*
 * Picks the template whose plural form fits the model's target. It builds a plural text storage
 * from the loaded templates, loads it into the shared resolver and resolves by target. In the
 * storage, every plural category first gets the default description, and WithText is then called
 * again for each category whose own template key is present.
 */
namespace BRITEVEX.ChallengeRules.Plural
{
	using System;
	using System.Collections.Generic;
	using SF.Common.Utils;
	using Localization.API.PluralText;
	using API;

	public class ChallengeRulesPluralsProcessor : IChallengeRulesPluralsProcessor
    {
		readonly IPluralTextStorageBuilder _storageBuilder;
        /// <summary>
        /// This resolver is one shared instance field, and each Process call sets it up again from
        /// a new storage before resolving.
        /// </summary>
        readonly IPluralTextResolver _pluralResolver;

        /// <summary>
        /// Maps each plural category to its template key; Default uses the default description.
        /// </summary>
        readonly Dictionary<PluralCategory, string> _pluralForms = new Dictionary<PluralCategory, string> {
			{ PluralCategory.Default, ChallengeRulesConstants.DefaultChallengeDescription},
			{ PluralCategory.Zero, ChallengeRulesConstants.ChallengeDescriptionZero},
			{ PluralCategory.One, ChallengeRulesConstants.ChallengeDescriptionOne},
			{ PluralCategory.Two, ChallengeRulesConstants.ChallengeDescriptionTwo},
			{ PluralCategory.Few, ChallengeRulesConstants.ChallengeDescriptionFew},
			{ PluralCategory.Many, ChallengeRulesConstants.ChallengeDescriptionMany}
		};

		public ChallengeRulesPluralsProcessor(IPluralTextStorageBuilder storageBuilder, IPluralTextResolver pluralResolver)
        {
			_storageBuilder = storageBuilder;
            _pluralResolver = pluralResolver;
        }

		public string Process(Dictionary<string, string> templates, ChallengeRulesModel model)
		{
			var textStorage = InitTextStorage(templates);
			_pluralResolver.InitFromTextStorage(textStorage);

		    var target = model.Target;

			var resolvedText = _pluralResolver.Resolve(target);

		    return resolvedText;
		}

		/// <summary>
		/// Indexing the default description throws KeyNotFoundException when it is absent, so
		/// callers must make sure it is present, as ChallengeRulesProvider does.
		/// </summary>
		IPluralTextStorage InitTextStorage(Dictionary<string, string> templates)
		{
			InitStorageWithDefaultText(templates[ChallengeRulesConstants.DefaultChallengeDescription]);
			_pluralForms.Each(item =>
			{
				// Looking up item.Key in the same map yields item.Value. For example, with only
				// the default and One templates, Zero, Two, Few and Many get no second WithText
				// call.
				var templateName = _pluralForms[item.Key];
				if (templates.ContainsKey(templateName))
				{
					var text = templates[templateName];
					_storageBuilder.WithText(item.Key, text);
				}
			});

			return _storageBuilder.Build();
		}

		/// <summary>
		/// Walks every PluralCategory value, not only the keys of _pluralForms, so any category
		/// without a mapped template still receives the default text.
		/// </summary>
		void InitStorageWithDefaultText(string defaultText)
		{
			((PluralCategory[])Enum.GetValues(typeof(PluralCategory))).Each(category => {
				_storageBuilder.WithText(category, defaultText);
			});
		}
	}
}
