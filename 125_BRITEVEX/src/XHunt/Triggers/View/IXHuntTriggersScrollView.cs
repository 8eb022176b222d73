/*
 * Scroll view contract that receives the whole trigger view data list in one call.
 */
using BRITEVEX.XHunt.Triggers.View.Data;
using System.Collections.Generic;

namespace BRITEVEX.XHunt.Triggers.View
{
public interface IXHuntTriggersScrollView
{
void SetTriggers(List<TriggerViewData> triggers);
}
}
