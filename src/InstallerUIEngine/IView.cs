/*
 * A view that reports readiness by a flag and an event, and can appear.
 */
using System;

namespace InstallerUIEngine
{
    public interface IView
    {
        bool IsReady { get; }
        event EventHandler Ready;
        void Appear();
    }
}
