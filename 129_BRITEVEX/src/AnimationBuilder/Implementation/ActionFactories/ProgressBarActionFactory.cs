/*
 * Builds actions for a progress bar node found by id. Init sets the bar's numeric values in one
 * step, and Move animates the value from one number to another over a duration.
 */
using System;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext.Actions;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
	/// <summary>
	/// Фабрика действий для управления полосами прогресса.
	/// </summary>
	public class ProgressBarActionFactory : IProgressBarActionFactory
	{
		private readonly IResourceProvider _resourceProvider;

		/// <summary>
		/// Конструктор фабрики.
		/// </summary>
		/// <param name="resourceProvider">Поставщик ресурсов.</param>
		public ProgressBarActionFactory(IResourceProvider resourceProvider)
		{
			if (resourceProvider == null)
			{
				throw  new ArgumentException(String.Format("Parameter '{0}' can't be null.", "resourceProvider"));
			}

			_resourceProvider = resourceProvider;
		}

		/// <summary>
		/// Init only checks the id and finds the node. The values are applied when the action
		/// fires, not when it is built.
		/// </summary>
		public AbstractIntervalAction Init(string objectId, float value, float size)
		{
			if (string.IsNullOrEmpty(objectId))
			{
				throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
			}

			var resourceObject = _resourceProvider.GetObjectById<ProgressBarNode>(objectId);
			if (resourceObject == null)
			{
				throw new InvalidOperationException(String.Format("There is no Progress Bar with id '{0}'.", objectId));
			}

			// SetValues always gets 0 as its first argument, and value and size are passed
			// unchanged. The true flag is the same flag the reel engine factory documents as
			// applying the change when the action ends.
			return new Monosyne.Actions.FuncIntervalAction(() => resourceObject.Numeric.SetValues(0, value, size), true);
		}

		/// <summary>
		/// fromValue, toValue and duration are passed to AnimateProgressBarValueAction without any
		/// range checks.
		/// </summary>
		public AbstractIntervalAction Move(string objectId, float fromValue, float toValue, int duration)
		{
			if (string.IsNullOrEmpty(objectId))
			{
				throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
			}

			var resourceObject = _resourceProvider.GetObjectById<ProgressBarNode>(objectId);
			if (resourceObject == null)
			{
				throw new InvalidOperationException(String.Format("There is no Progress Bar with id '{0}'.", objectId));
			}

			return new AnimateProgressBarValueAction(resourceObject, fromValue, toValue, duration);
		}
	}
}
