/*
 * Lets an application start crash reporting and get notified through an event.
 */
using System;

namespace AppService.Component
{
    public interface IBugSplat
    {
        void InitBugSplat(ITSApplication app);

        event EventHandler HappendBugSplateEvent;
    }
}
