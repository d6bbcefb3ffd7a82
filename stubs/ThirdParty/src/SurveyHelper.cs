// Stand-in for the user survey service client (namespace MineTra.Survey.BusinessLogic). It shows
// and sends nothing.
namespace MineTra.Survey.BusinessLogic
{
    /// <summary>
    /// Told of each command run for the survey.
    /// </summary>
    public static class SurveyHelper
    {
        public static void InitializeSurvey()
        {
        }
    }
}
