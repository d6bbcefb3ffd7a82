/*
 * Runs the protected start action only when Licenses accepts the licence check it is handed, and
 * shows any exception instead of rethrowing it.
 */
using System;
using MineTra.LoggingUtility.ExceptionHandlingForms;

namespace MineTra.Licensing
{
    public static class LicencingValidation
    {
        public static void StartIfValid(Action startProtected, Action checkSoftwarePotentialLicencing)
        {
            try
            {
                if (Licenses.IsSpLicenceValid(checkSoftwarePotentialLicencing))
                {
                    startProtected();
                }
            }
            catch (Exception exception)
            {
                // Failures from the licence check and from the start action both end here, so
                // neither reaches the caller.
                ExceptionHandler.Show(exception);
            }
        }
    }
}
