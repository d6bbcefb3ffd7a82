using System;
using System.Linq;
using System.Windows.Forms;

namespace MineTra.Common.Excecutors.AppDomainBasedStatic
{
    /// <summary>
    /// Runs tasks that touch the model. The modeless task enqueuer is kept in the application
    /// domain's data under its executor name, so every assembly of the add-in reaches the one that
    /// the running command set. From a modal form the task runs at once, since Revit's API
    /// context is still open; from a modeless form it is queued to the enqueuer, which runs it
    /// through a Revit external event.
    /// </summary>
    public static class TaskExecutor
    {
        public const string DefaultExecutorName = "MineTra.Revit.Extentions.Modeless_Task_Executor";

        public static void SetModellesTaskExecutor(Action<Action, string> enqueueTask, string executorName)
        {
            AppDomain.CurrentDomain.SetData(KeyOf(executorName), enqueueTask);
        }

        public static Action<Action, string> GetModellesTaskExecutor(string executorName = DefaultExecutorName)
        {
            return AppDomain.CurrentDomain.GetData(KeyOf(executorName)) as Action<Action, string>;
        }

        /// <summary>
        /// Runs task at once when a modal form is open or no enqueuer is set; otherwise queues it
        /// under taskName.
        /// </summary>
        public static void ExecuteTaskModalOrModless(Action task, string taskName)
        {
            if (IsModalFormOpen())
            {
                task();
                return;
            }
            ExecuteTaskModalOrModlessWithExternalEvent(task, taskName);
        }

        /// <summary>
        /// Always queues task to the enqueuer (an external event) when one is set, whatever form is
        /// open; runs it at once only when none is set.
        /// </summary>
        public static void ExecuteTaskModalOrModlessWithExternalEvent(Action task, string taskName)
        {
            var enqueueTask = GetModellesTaskExecutor();
            if (enqueueTask == null)
            {
                task();
                return;
            }
            enqueueTask(task, taskName);
        }

        private static bool IsModalFormOpen()
        {
            return System.Windows.Forms.Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible);
        }

        private static string KeyOf(string executorName)
        {
            return string.IsNullOrEmpty(executorName) ? DefaultExecutorName : executorName;
        }
    }
}
