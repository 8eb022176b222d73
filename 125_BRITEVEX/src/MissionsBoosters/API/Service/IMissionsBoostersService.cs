/*
 * Contract for a feature's booster service: Init binds it to one feature, Get fetches the
 * boosters, and two events push later changes.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.MissionsBoosters.API.Model;

namespace BRITEVEX.MissionsBoosters.API.Service
{
    public interface IMissionsBoostersService: IDisposable
    {
        event Action<MissionsBoosterModel[]> BoostersUpdated;
        void Init(string feature);
        event Action<MissionsBoostersProgressMessageModel> ProgressUpdated;
        Task<MissionsBoosterModel[]> Get();
    }
}
