// Stand-in for the user survey service client (namespace MineTra.Survey.BusinessLogic). It counts
// the runs it is told about and shows or sends nothing.
namespace MineTra.Survey.BusinessLogic
{
    /// <summary>
    /// Counts command runs for the survey.
    /// </summary>
    public static class SurveyHelper
    {
        public static int RunCount { get; private set; }

        public static void InitializeSurvey()
        {
            RunCount++;
        }
    }
}
