/*
 * Returns an IFramePulse built from an original pulse, given a bool function that decides when to
 * unsubscribe.
 */
using Monosyne;
using Monosyne.Scene.V3;
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse
{
	public interface IViewContextDrivenFramePulseProvider
	{
		IFramePulse GetPulser(IFramePulse originalFramePulse, Func<bool> unsubscribeCondition);
	}
}
