/*
 * Sets up plural text from scene art, a text storage or a dictionary, each init returning a
 * resolver; Resolve maps a count to text.
 */
using Monosyne.Scene.V3;
using System.Collections.Generic;

namespace BRITEVEX.Localization.API.PluralText
{
	public interface IPluralTextResolver
	{
		IPluralTextResolver InitFromArt(ContainerNode node, string pattern);
		IPluralTextResolver InitFromTextStorage(IPluralTextStorage textStorage);
		IPluralTextResolver InitFromDictionary(Dictionary<string, string> texts, string field);
		string Resolve(double count);
	}
}
