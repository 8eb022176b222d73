/*
 * Reports a described failure with an optional exception and animation context; GetInfo returns
 * the sender's info text.
 */
using System;
using ArtEngine.Core.ArtEngine.Implementation;

namespace ArtEngine.Core.ArtEngine.Contract
{
    public interface IArtEngineCrashSender
    {
        void SendCrashLog(string description, Exception exception = null, AnimationContext context = null);
        string GetInfo();
    }
}
