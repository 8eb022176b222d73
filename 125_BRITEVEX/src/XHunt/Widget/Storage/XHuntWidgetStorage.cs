/*
 * Holds one XHuntStepChangedModel, readable through the storage interface and replaced through the
 * mutator setter; it stays null until the setter is first called.
 */
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Widget.Storage;
using BRITEVEX.XHunt.Widget.View;

namespace BRITEVEX.XHunt.Widget.Storage
{
	public class XHuntWidgetStorage : IXHuntWidgetStorage, IXHuntWidgetStorageMutator
	{
		public XHuntStepChangedModel LastChaseUpdateStateArgs { get; private set; }

		public void SetInitialChaseUpdateStateArgs(XHuntStepChangedModel chaseUpdateArgs)
		{
			LastChaseUpdateStateArgs = chaseUpdateArgs;
		}
	}
}
