/*
 * Disposable content view for inner circle benefits, typed on Unit and AbstractNode, and filled
 * from a list of benefit models.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Model;

namespace BRITEVEX.PlayerProfile.InnerCircleBenefits.View
{
	public interface IPlayerProfileInnerCircleBenefitsView : IContentViewWithResult<Unit, AbstractNode>, IDisposable
	{
		void SetBenefitsData(List<PlayerProfileInnerCircleBenefitsModel> benefitsData);
	}
}
