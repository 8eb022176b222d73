/*
 * Reports whether the machine is idle or in an adventure room, and raises BecomeIdle.
 */
using System;

namespace BRITEVEX.XHunt.RewardNotification.Common.Interactor
{
public interface IXHuntMachineActivityListener
{
bool IsIdle { get; }

bool IsAdventureRoom { get; }

event Action BecomeIdle;
}
}
