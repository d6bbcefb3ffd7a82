// Part of the plain in-memory stand-in of the Revit API (called members only).
using System;

namespace Autodesk.Revit.UI
{
    /// <summary>Code an external event runs in the API context.</summary>
    public partial interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    /// <summary>Answer to a raise request.</summary>
    public enum ExternalEventRequest { Accepted = 0, Pending = 1, Denied = 2 }

    /// <summary>
    /// An event a modeless window raises to run its handler in the API context. The host runs it when idle; the stand-in
    /// runs it at once with the current UIApplication, except while the active document has an open transaction (a command
    /// is still running): then it runs from the message loop (SynchronizationContext.Post) once that call returns.
    /// A raise while the handler is pending or running is Pending.
    /// </summary>
    public partial class ExternalEvent
    {
        readonly IExternalEventHandler handler;
        bool running;

        ExternalEvent(IExternalEventHandler handler) { this.handler = handler; }

        public static ExternalEvent Create(IExternalEventHandler handler) =>
            new ExternalEvent(handler ?? throw new ArgumentNullException(nameof(handler)));

        public ExternalEventRequest Raise()
        {
            if (UIApplication.Current == null) return ExternalEventRequest.Denied;
            if (running) return ExternalEventRequest.Pending;
            running = true;
            var context = System.Threading.SynchronizationContext.Current;
            if (UIApplication.Current.Application.ActiveDocument?.OpenTransaction != null && context != null)
                context.Post(_ => Run(), null);
            else
                Run();
            return ExternalEventRequest.Accepted;
        }

        void Run()
        {
            try { handler.Execute(UIApplication.Current); }
            finally { running = false; }
        }
    }
}
