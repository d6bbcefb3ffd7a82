using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using MineTra.Common.Excecutors.Interfaces;

namespace MineTra.Common.Excecutors.Implementations
{
    /// <summary>
    /// Queues actions from a modeless window and runs them, in order, when Revit raises its
    /// external event. Must be created in a Revit API context.
    /// </summary>
    public class ActionExecutor : IActionExecutor, IExternalEventHandler
    {
        private readonly Queue<Action<UIApplication>> _actions = new Queue<Action<UIApplication>>();
        private readonly ExternalEvent _externalEvent;

        public ActionExecutor(UIApplication uiApp)
        {
            _externalEvent = ExternalEvent.Create(this);
        }

        public void Execute(Action<UIApplication> action)
        {
            lock (_actions)
            {
                _actions.Enqueue(action);
            }
            _externalEvent.Raise();
        }

        void IExternalEventHandler.Execute(UIApplication app)
        {
            while (true)
            {
                Action<UIApplication> action;
                lock (_actions)
                {
                    if (_actions.Count == 0)
                    {
                        return;
                    }
                    action = _actions.Dequeue();
                }
                action(app);
            }
        }

        public string GetName()
        {
            return nameof(ActionExecutor);
        }
    }
}
