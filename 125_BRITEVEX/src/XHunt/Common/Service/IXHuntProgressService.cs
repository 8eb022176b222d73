/*
 * Raises step-changed events, each carrying a step change model.
 */
using System;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Common.Service
{
    public interface IXHuntProgressService
    {
        event Action<XHuntStepChangedModel> StepChanged;
    }
}
