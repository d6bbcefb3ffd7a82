/*
 * Checks licences for individual features and turns each check's outcome into a message or a
 * true/false result for the caller. Every feature has a public CheckFor…License method that
 * forwards to a matching WithoutProxy method. That method calls ExecutionServices.ExecuteMethod
 * with a string identifying the feature. No check returns a value, so a refusal can reach callers
 * only as an exception. LaunchProtectedTool, LaunchProtectedToolFunction and IsSpLicenceValid take
 * a delegate, first run VerifyStores, then invoke the delegate and show one warning for
 * NotLicensedException or LicenseProxyException. The class has no fields, so the only order it
 * imposes is VerifyStores before each delegate.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using MineTra.LoggingUtility;
using ExceptionHandlingForms = MineTra.LoggingUtility.ExceptionHandlingForms;
using MineTra.Revit.Extentions.Utilities;
using Slps.Engine.Execution.Internal;
using Sp.Agent;
using Sp.Agent.Execution;

namespace MineTra.Licensing
{
    /// <summary>
    /// Static class with no fields, so nothing here remembers an earlier check's outcome and every
    /// call repeats the check from scratch.
    /// </summary>
    public static class Licenses
    {
        /// <summary>
        /// Entry point for one feature check, used like the others as a method group, for example
        /// Licenses.IsSpLicenceValid(Licenses.CheckForCncExporterLicense) or as the first statement
        /// inside a LaunchProtectedTool delegate.
        /// </summary>
        public static void CheckForCncExporterLicense()
        {
            // Adds no arguments, state or error handling, so calling the wrapper or its inner
            // method directly gives the same behaviour.
            CheckForCncExporterLicenseWithoutProxy();
        }
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its wrapper, so it keeps its own
        /// frame on the call stack when ExecuteMethod runs; every WithoutProxy method carries the
        /// same attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForCncExporterLicenseWithoutProxy()
        {
            // Passes a null first argument, this feature's identifier string, a second identifier
            // that recurs in all the checks, an empty argument array and two nulls; the return
            // value is discarded, so the outcome reaches callers only as an exception or a normal
            // return.
            ExecutionServices.ExecuteMethod(null, "21C87781C0F14C39896734BB30782FE7", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Same forwarding pattern, except that its inner method is private, so code outside this
        /// class can reach this check only through this wrapper.
        /// </summary>
        public static void CheckForCncMetalExporterLicense()
        {
            CheckForCncMetalExporterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CheckForCncMetalExporterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "ACF5F6098BD04F76B56455CC4DE23EC2", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Called outside the three launchers, a check runs without VerifyStores first, and any
        /// exception it throws goes straight to the caller with no dialog.
        /// </summary>
        public static void CheckForHundeggerBvxExporterLicense()
        {
            CheckForHundeggerBvxExporterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForHundeggerBvxExporterLicenseWithoutProxy()
        {
            // Only the first identifier string differs from one check to the next, so adding a
            // feature means copying a pair and changing this string and the two method names;
            // nothing here validates the string.
            ExecutionServices.ExecuteMethod(null, "F8847170039742F2AE50449BD6753910", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Each check stands alone: no code in this class links one feature's outcome to another's,
        /// so a passing check implies nothing about related features.
        /// </summary>
        public static void CheckForCutOpeningProLicense()
        {
            CheckForCutOpeningProLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForCutOpeningProLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "3461C775F0D44CD8860773571EDDF5EF", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Returns void, so a caller that needs a bool wraps it in IsSpLicenceValid rather than
        /// reading a result from it.
        /// </summary>
        public static void CheckForExcel2RLicense()
        {
            CheckForExcel2RLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForExcel2RLicenseWithoutProxy()
        {
            // The empty object array is allocated anew on each call and carries no argument into
            // the check.
            ExecutionServices.ExecuteMethod(null, "952845FF12824E3BAEE8BC8E15AE6A35", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Inside a LaunchProtectedTool delegate, put this call before the tool's work, so the work
        /// never starts when the check throws.
        /// </summary>
        public static void CheckForFabWindowLicense()
        {
            CheckForFabWindowLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForFabWindowLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "7D253442088344C9800420546AD71938", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Two checks called one after the other in one delegate must both pass; if the first
        /// throws, the second never runs and the launcher shows a single warning.
        /// </summary>
        public static void CheckForSmartWindowLicense()
        {
            CheckForSmartWindowLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartWindowLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "C896FF6E8598450AA5AC6A9C3F2B11B5", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Both this wrapper and its inner method are public, so either one can be passed to the
        /// launchers.
        /// </summary>
        public static void CheckForSmartAssembliesLicense()
        {
            CheckForSmartAssembliesLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartAssembliesLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "BA08FF87F1E347DCBEA0572430263E9F", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// A throw from this check inside LaunchProtectedToolFunction yields false after the
        /// warning, and a normal return yields true.
        /// </summary>
        public static void CheckForSmartHelpLicense()
        {
            CheckForSmartHelpLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartHelpLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "E69CB7FE9CED41A9A0E3E08204423D6F", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Passing this check says nothing about the Free, Power, Pro or Simple checks further
        /// down, which use identifiers of their own.
        /// </summary>
        public static void CheckForSmartBrowserLicense()
        {
            CheckForSmartBrowserLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartBrowserLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "339C8901D25E46A496106C811344F2C1", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Like its neighbours, this check takes no Revit document or user context; everything the
        /// check needs is encoded in the identifier strings it passes.
        /// </summary>
        public static void CheckForBimTreeLicense()
        {
            CheckForBimTreeLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForBimTreeLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "C0F9545980CD492AB9EF52CCB25A0793", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Pass the check itself, not a lambda that calls it and catches its exceptions, or the
        /// launchers never see the exception and report success.
        /// </summary>
        public static void CheckForFloorPanelLayoutLicense()
        {
            CheckForFloorPanelLayoutLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForFloorPanelLayoutLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "2B333AF6C11F470A84F2C2E16B1F2CD4", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Passing this to IsSpLicenceValid on an unlicensed machine shows the warning dialog
        /// before false comes back, so the caller should not show a second message.
        /// </summary>
        public static void CheckForPanelPackerLicense()
        {
            CheckForPanelPackerLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForPanelPackerLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "CDD675639763453E8A28B3C05EAAA000", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// The check runs synchronously on the calling thread, so a launcher's dialog appears only
        /// after it has finished.
        /// </summary>
        public static void CheckForBeamReinforcementLicense()
        {
            CheckForBeamReinforcementLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForBeamReinforcementLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "C221C42ED7714BACBD37CE341436CBBC", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Forwarding wrapper; a rename of either method changes nothing in the call, because the
        /// identifier string, not the method name, is what is passed on.
        /// </summary>
        public static void CheckForBuildingEnergyLicense()
        {
            CheckForBuildingEnergyLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForBuildingEnergyLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "A1180B0102A345818E2FBD6199EEE9BF", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Exceptions other than the two licence types pass through this wrapper unchanged and,
        /// inside the launchers, reach ExceptionHandler.Show or, in IsSpLicenceValid, the caller.
        /// </summary>
        public static void CheckForWoodFramingCltLicense()
        {
            CheckForWoodFramingCltLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWoodFramingCltLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "0FDB8DD2F2424A0EA8630CBB154DD578", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Calling this repeatedly repeats the call into ExecuteMethod each time, because no result
        /// is cached in this class.
        /// </summary>
        public static void CheckForColumnReinforcementLicense()
        {
            CheckForColumnReinforcementLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForColumnReinforcementLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "0800A2ED4CF44AC8B5F08C1E58C6E3AF", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Same pattern as above: the wrapper only forwards, and the inner method makes the single
        /// ExecuteMethod call.
        /// </summary>
        public static void CheckForSmartDocumentationLicense()
        {
            CheckForSmartDocumentationLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartDocumentationLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "94A9E50968664FD4A4BE7639F9B5EC33", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Can be combined with other checks in one LaunchProtectedTool delegate; the order of
        /// calls there fixes which feature's refusal stops the tool first.
        /// </summary>
        public static void CheckForDynamicLegendLicense()
        {
            CheckForDynamicLegendLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForDynamicLegendLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "3B098EA5C8594500AD98BE2771F81521", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// The plain check and the M, C, Lt and Sip checks below pass different identifiers, so
        /// each is checked on its own.
        /// </summary>
        public static void CheckForFloorLicense()
        {
            CheckForFloorLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForFloorLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "1888D4E04BCD479DB4D3BC977A80EDA7", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Has no return value to test; success is simply a normal return from this call.
        /// </summary>
        public static void CheckForInsertElementsLicense()
        {
            CheckForInsertElementsLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForInsertElementsLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "135775026B7A4ADC85EA83705EBB0B00", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// When wrapped by LaunchProtectedTool, a refusal from this check shows the same warning
        /// text as any other feature's refusal.
        /// </summary>
        public static void CheckForRasManagerLicense()
        {
            CheckForRasManagerLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRasManagerLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "34B3870661A24B9A82170803BD8CC626", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// The plain check, the M, MSandwichPanels and Sip checks below, and the panel layout check
        /// above are separate calls with separate identifiers.
        /// </summary>
        public static void CheckForRoofLicense()
        {
            CheckForRoofLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRoofLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "CF894B58D29E466AAACFD14A40C116F6", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Inner and outer methods are both public; code that calls the WithoutProxy method
        /// directly skips nothing, because the wrapper adds nothing.
        /// </summary>
        public static void CheckForSmartConnectionsLicense()
        {
            CheckForSmartConnectionsLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartConnectionsLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "CB8FD7973B73456C95F20AF4DA90229C", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForSmartDiffusersLicense()
        {
            CheckForSmartDiffusersLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartDiffusersLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "65E84DD2AA29435EB30606271A3FBE0C", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Any caller may run this without a launcher, but then a refusal surfaces as an unhandled
        /// exception in that caller.
        /// </summary>
        public static void CheckForSmartDimensionsLicense()
        {
            CheckForSmartDimensionsLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartDimensionsLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "10728CB4289949A9822C2CD42A0C8EAC", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForSmartFloorsLicense()
        {
            CheckForSmartFloorsLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartFloorsLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "30C20D45884D42B9BD6EF5A62BCF8CA8", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// The hangers check here and the MepHangersNew check further down pass different
        /// identifiers, so one does not stand in for the other.
        /// </summary>
        public static void CheckForSmartHangersLicense()
        {
            CheckForSmartHangersLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartHangersLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "6ED9E8AF597E4E199C326EF261553A16", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForSmartSelectLicense()
        {
            CheckForSmartSelectLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartSelectLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "047EE97F3DC642088C33C644C6EC9CA6", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Wrapper only; see the launchers for how a refusal becomes a dialog or a false result.
        /// </summary>
        public static void CheckForSmartSheetsLicense()
        {
            CheckForSmartSheetsLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartSheetsLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "017F6A2DC7E84F22B538E2854540A19D", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForSmartSprinklersLicense()
        {
            CheckForSmartSprinklersLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartSprinklersLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "501DC9F07D034D76818AEB1365989DDE", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// The SmartViews check and the SmartviewsSip check below differ in identifier, and the
        /// different letter case in their names has no effect on either check.
        /// </summary>
        public static void CheckForSmartViewsLicense()
        {
            CheckForSmartViewsLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartViewsLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "18363C2195EB493B9CD00B913E3FD0BE", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForSmartWallsLicense()
        {
            CheckForSmartWallsLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartWallsLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "0632BF39BD27448297FBF9CC507D7DB3", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// The sort checks here and below are independent; a delegate needing both calls both in
        /// sequence.
        /// </summary>
        public static void CheckForSortCopeLicense()
        {
            CheckForSortCopeLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSortCopeLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "3F29655EE52B4D8BAD901B58B7BFF278", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForSortMarkLicense()
        {
            CheckForSortMarkLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSortMarkLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "9CDBA71DC29748A598D7BAE53F2E5368", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Forwards without arguments; the inner method supplies all values ExecuteMethod receives.
        /// </summary>
        public static void CheckForUValueLicense()
        {
            CheckForUValueLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForUValueLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "DE535873ED4348AB8E4A5AB4983EE240", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// The plain wall check differs from the wall reinforcement check and from every WallM,
        /// WallLt, WallSip and WallOak check further down; each of them has its own identifier.
        /// </summary>
        public static void CheckForWallLicense()
        {
            CheckForWallLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "DC7A9F7B878D4779A2D75A4C28DD91EC", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForWallReinforcementLicense()
        {
            CheckForWallReinforcementLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallReinforcementLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "6CD2D45406BE4385AFF51D81301A0D19", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForRoofPanelLayoutLicense()
        {
            CheckForRoofPanelLayoutLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRoofPanelLayoutLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "6EC2D3E725474BF0B0E08ED67CE36B11", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Identifier-driven like the others; the method name plays no part in what ExecuteMethod
        /// is told.
        /// </summary>
        public static void CheckForRHeatingLicense()
        {
            CheckForRHeatingLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRHeatingLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "59AC2CF36A5E48188F5ADD67084589E1", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// A second exporter check next to the one near the top of the class; the two pass
        /// different identifiers, so a tool needing both calls both.
        /// </summary>
        public static void CheckForHundeggerBvx2PanelingExporterLicense()
        {
            CheckForHundeggerBvx2PanelingExporterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForHundeggerBvx2PanelingExporterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "4DAA9935332943679BA9F40E9422E9A4", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForRandekExporterLicense()
        {
            CheckForRandekExporterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRandekExporterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "D18C615BAFF440818C44FBB1BD930F26", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// The exporter checks from here down to the two Easyframe checks each pass their own
        /// identifier; the Btlx, Btl, BtlClt, Wup and WupMetal checks are not interchangeable.
        /// </summary>
        public static void CheckForWeinmannBtlxExporterLicense()
        {
            CheckForWeinmannBtlxExporterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWeinmannBtlxExporterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "5CCE6718E307444F8C8E918450F057A3", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForWeinmannBtlExporterLicense()
        {
            CheckForWeinmannBtlExporterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWeinmannBtlExporterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "6A4E572A500343F6A5FEDB8D25BF7646", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForWeinmannBtlCltExporterLicense()
        {
            CheckForWeinmannBtlCltExporterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWeinmannBtlCltExporterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "ED7699416435410190EE7B1027D77897", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForWeinmannWupExporterLicense()
        {
            CheckForWeinmannWupExporterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWeinmannWupExporterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "4368920170B74AF183A02B5A058A7538", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForWeinmannWupMetalExporterLicense()
        {
            CheckForWeinmannWupMetalExporterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWeinmannWupMetalExporterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "1F4D0962F5EE485BA58C97CD8D5577FB", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Separate from the plain exporter check above despite the shared prefix, because its
        /// identifier differs.
        /// </summary>
        public static void CheckForRandekCdt4ExporterLicense()
        {
            CheckForRandekCdt4ExporterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRandekCdt4ExporterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "30FA1FAEFECE4EBC927F5A0184CB0177", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForEasyframeExporterLicense()
        {
            CheckForEasyframeExporterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForEasyframeExporterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "526A70456DA64AB6B74B7BA35CDCEF0D", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForEasyframeEzxExporterLicense()
        {
            CheckForEasyframeEzxExporterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForEasyframeEzxExporterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "7829F11DDDDF4B04AD911043FDF7705B", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Forwarding wrapper; a refusal becomes visible only when a launcher or the caller catches
        /// the exception.
        /// </summary>
        public static void CheckForSpidaSsfExporterLicense()
        {
            CheckForSpidaSsfExporterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSpidaSsfExporterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "320A04537ED54B73B8149CFE33B8E564", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForIn4HornetSawLicense()
        {
            CheckForIn4HornetSawLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForIn4HornetSawLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "F5B7945A7CFE46A8BD6D6BA8E7149153", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Like the other exporter checks, suited to guard an export action by being called first
        /// inside a LaunchProtectedTool delegate.
        /// </summary>
        public static void CheckForMitekEhxExporterLicense()
        {
            CheckForMitekEhxExporterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForMitekEhxExporterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "BD14A7C03CFC49869127466DA3BEB578", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForPostBeamFramingLicense()
        {
            CheckForPostBeamFramingLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForPostBeamFramingLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "1A481BB291D7488291BC97C171804C3D", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// The Free check and the Pro check near the top are independent calls; a tool accepting
        /// either must try them separately.
        /// </summary>
        public static void CheckForCutOpeningFreeLicense()
        {
            CheckForCutOpeningFreeLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForCutOpeningFreeLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "8AC4B70A14734C0D96A2FF26F4DB466A", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// The M, C, Lt and Sip variants from here down each pass their own identifier, independent
        /// of the plain floor check.
        /// </summary>
        public static void CheckForFloorMLicense()
        {
            CheckForFloorMLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForFloorMLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "B629054454D14A5687B9959D25144112", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForFloorCLicense()
        {
            CheckForFloorCLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForFloorCLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "E117D67D9E5040BE9F67B12D1FD29BE0", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForFloorLtLicense()
        {
            CheckForFloorLtLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForFloorLtLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "2F4CB5F43F81423FACC07477074039B3", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForFloorSipLicense()
        {
            CheckForFloorSipLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForFloorSipLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "749262C847BD4DFAB706D596D4AD2408", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Roof variants are checked one by one; the M, MSandwichPanels and Sip checks pass
        /// separate identifiers.
        /// </summary>
        public static void CheckForRoofMLicense()
        {
            CheckForRoofMLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRoofMLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "0F37ABCC96814559B4214FCC5C8835F2", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForRoofMSandwichPanelsLicense()
        {
            CheckForRoofMSandwichPanelsLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRoofMSandwichPanelsLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "49F1C8B85FEF41A9981B28E111B2AEB5", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForRoofSipLicense()
        {
            CheckForRoofSipLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRoofSipLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "8D55AAE1BAE94573B0CF7D990FBA8ACD", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Tiers are separate checks, so accepting any tier needs several calls; for example
        /// IsSpLicenceValid(CheckForSmartBrowserFreeLicense) ||
        /// IsSpLicenceValid(CheckForSmartBrowserProLicense) shows a warning if the Free check fails
        /// before the Pro check is tried.
        /// </summary>
        public static void CheckForSmartBrowserFreeLicense()
        {
            CheckForSmartBrowserFreeLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartBrowserFreeLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "D4CD30D5CE884D1DA05778E244E9676D", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Power tier check, independent of the Free, Pro and Simple tier checks beside it.
        /// </summary>
        public static void CheckForSmartBrowserPowerLicense()
        {
            CheckForSmartBrowserPowerLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartBrowserPowerLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "0824258C1E614A38ADF0724FAAFB08F2", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForSmartBrowserProLicense()
        {
            CheckForSmartBrowserProLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartBrowserProLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "51028BFF1AA1488DBBA646DAFB67A5A9", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Simple tier check; as with the other tiers, it passes its own identifier and nothing
        /// here ranks tiers against each other.
        /// </summary>
        public static void CheckForSmartBrowserSimpleLicense()
        {
            CheckForSmartBrowserSimpleLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartBrowserSimpleLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "525BE36252154FD483D1153D3B9DF770", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Same forwarding pattern; an exception from the inner call passes through unchanged.
        /// </summary>
        public static void CheckForLibraryManagerLicense()
        {
            CheckForLibraryManagerLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForLibraryManagerLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "C695E9328318488CAA6B22F7D802117D", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForMepHangersNewLicense()
        {
            CheckForMepHangersNewLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForMepHangersNewLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "41DB37A2A1504D738C8F142D3A3C8FFB", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForSmartviewsSipLicense()
        {
            CheckForSmartviewsSipLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartviewsSipLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "4DDA47712C9C45A1BE417C504B54817D", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// The WallM family from here down (M, Lt, MRockzero, MSandwichPanels, Sip, Oak,
        /// MCurtainWalls, MVentilated) passes one identifier per variant, so none implies another.
        /// </summary>
        public static void CheckForWallMLicense()
        {
            CheckForWallMLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallMLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "3450D8EAAA8E450DA0BC62400AE34F93", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForWallLtLicense()
        {
            CheckForWallLtLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallLtLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "40DAF6A6CBBB47498E7A194B0B882B1D", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForWallMRockzeroLicense()
        {
            CheckForWallMRockzeroLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallMRockzeroLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "12A5D6CECD7E4DD79355D89A04E4A05C", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForWallMSandwichPanelsLicense()
        {
            CheckForWallMSandwichPanelsLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallMSandwichPanelsLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "15CA8C1271444631B7F114FC867611A0", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForWallSipLicense()
        {
            CheckForWallSipLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallSipLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "7DCDC5E8F0374A8D8DE8FE027852AF80", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForWallOakLicense()
        {
            CheckForWallOakLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallOakLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "70E5FBE09B9F4FC6BB3695D94AC130AE", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForWallMCurtainWallsLicense()
        {
            CheckForWallMCurtainWallsLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallMCurtainWallsLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "5A48FFA714CB4C9894046038B8730134", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForWallMVentilatedLicense()
        {
            CheckForWallMVentilatedLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForWallMVentilatedLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "63EA1DBE5DE84FEAA93ED387323FCAB4", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// The truss checks (Rt, M, Lt) are separate calls with separate identifiers.
        /// </summary>
        public static void CheckForTrussRtLicense()
        {
            CheckForTrussRtLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForTrussRtLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "5229906E901746F6B5BDE9018359BB06", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForTrussMLicense()
        {
            CheckForTrussMLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForTrussMLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "3D3642AFA81D4CA0A13BD0E65740D68B", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForTrussLtLicense()
        {
            CheckForTrussLtLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForTrussLtLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "C68984E0FC394A9694F260BBC0252882", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// The plain rafter check and the M variant below are independent; a delegate wanting both
        /// calls both in sequence.
        /// </summary>
        public static void CheckForRafterLicense()
        {
            CheckForRafterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRafterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "72D576B442D941069E796D5CB8EB9965", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForRafterMLicense()
        {
            CheckForRafterMLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForRafterMLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "A31FD8D97E6E404B86A01394D1A617CB", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Forwards to the inner check; the call has no parameters, so the check cannot be scoped
        /// to a document or element.
        /// </summary>
        public static void CheckForSmartCodeLicense()
        {
            CheckForSmartCodeLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartCodeLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "3893B8F6EE1C412EAAE0F77FE2E74736", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        public static void CheckForSmartCoordinatesLicense()
        {
            CheckForSmartCoordinatesLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartCoordinatesLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "9D0BF4677B9B4FC9A21BF9338D1B565F", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Like every check in this class, it signals refusal only by throwing, because the method
        /// returns void.
        /// </summary>
        public static void CheckForSmartFilterLicense()
        {
            CheckForSmartFilterLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartFilterLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "8BCA261B2FB84F319AE431DAEC817568", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Last feature check; the launchers below are what turn a thrown refusal into a dialog and
        /// a bool.
        /// </summary>
        public static void CheckForSmartReviewLicense()
        {
            CheckForSmartReviewLicenseWithoutProxy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckForSmartReviewLicenseWithoutProxy()
        {
            ExecutionServices.ExecuteMethod(null, "904EC8E1C71A410D90EF1E927794DAD5", "E2F96B07B627602C9BDF72F0EC13A555", new object[] { }, null, null);
        }
        /// <summary>
        /// Starts an action for a Protected Tool.
        /// </summary>
        /// <param name="startMethod">Method to start</param>
        public static void LaunchProtectedTool(Action startMethod)
        {
            // One try covers the null test, VerifyStores and the delegate, and the catch clauses
            // below end with Exception, so exceptions from the delegate do not propagate out of
            // this method.
            try
            {
                // A null delegate returns at once, before VerifyStores and without any message.
                if (startMethod == null)
                    return;
                // Runs before the delegate so that the stores check and the distributed
                // acquisition happen ahead of any CheckFor call inside it.
                VerifyStores();
                // The delegate should call a CheckFor method before the tool's work; when that
                // check throws, control jumps to a catch and the rest of the delegate is skipped.
                startMethod();
            }
            catch (NotLicensedException ex)
            {
                // A NotLicensedException shows this warning, and the method then returns normally
                // to the caller.
                MessageBoxUtilities.ShowMessage1("You don't have a license for this feature. Please check your Licensing Status.",
                    MessageBoxIcon.Warning, true, false);
            }
            catch (LicenseProxyException ex)
            {
                // Shows exactly the same text as for NotLicensedException, so the user cannot tell
                // which of the two exceptions occurred.
                MessageBoxUtilities.ShowMessage1("You don't have a license for this feature. Please check your Licensing Status.",
                    MessageBoxIcon.Warning, true, false);
            }
            catch (Exception ex)
            {
                // Any other exception, including one from the tool's own work after a passed
                // check, goes to ExceptionHandler.Show; this clause must stay after the two
                // specific ones, since C# rejects a catch that follows a catch of its base type.
                ExceptionHandlingForms.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// Execute or return a function for a protected tool
        /// </summary>
        /// <param name="startMethod">Method to start</param>
        /// <returns>true if the issued code is allowed, false if the user did not have the appropriate license, or if there was another exception.</returns>
        public static bool LaunchProtectedToolFunction(Func<bool> startMethod)
        {
            // Same structure as LaunchProtectedTool, but reports the outcome as a bool.
            try
            {
                // A null delegate gives false with no dialog, which looks the same to the caller
                // as a refused licence.
                if (startMethod == null)
                    return false;
                // Runs before the delegate for the same reason as in LaunchProtectedTool.
                VerifyStores();
                startMethod();
                // Reached only when the delegate returned without throwing, whatever bool it
                // returned; for example, a delegate that returns false still makes this method
                // return true.
                return true;
            }
            catch (NotLicensedException ex)
            {
                // Shows the warning and then falls through to the final return false.
                MessageBoxUtilities.ShowMessage1("You don't have a license for this feature. Please check your Licensing Status.",
                    MessageBoxIcon.Warning, true, false);
            }
            catch (LicenseProxyException ex)
            {
                // Same warning and the same false result as for NotLicensedException.
                MessageBoxUtilities.ShowMessage1("You don't have a license for this feature. Please check your Licensing Status.",
                    MessageBoxIcon.Warning, true, false);
            }
            catch (Exception ex)
            {
                // Other exceptions are shown through ExceptionHandler.Show and also end in false,
                // so false does not mean only that a licence was missing.
                ExceptionHandlingForms.ExceptionHandler.Show(ex);
            }
            // Shared exit for all three catch clauses; for example, a NotLicensedException yields
            // the warning dialog and then false.
            return false;
        }

        /// <summary>
        /// Checks the license for a protected tool.
        /// </summary>
        /// <param name="checkLicence">Method to issue a license check</param>
        /// <returns>true if the issued code is allowed, false if not.</returns>
        public static bool IsSpLicenceValid(Action checkLicence)
        {
            // Only the two licence exception types are caught here, unlike in the two launchers;
            // any other exception from checkLicence propagates to the caller.
            try
            {
                // A null delegate gives false without a dialog and without calling VerifyStores.
                if (checkLicence == null)
                    return false;
                // Runs before the check so that the stores are checked and an acquisition is
                // attempted first, as in the launchers.
                VerifyStores();
                checkLicence();
                // True means checkLicence returned normally; for example, passing
                // CheckForRoofLicense yields true when that call completes without throwing.
                return true;
            }
            catch (NotLicensedException ex)
            {
                // A refusal is not silent: the warning appears before false is returned, so this
                // method cannot be used for a quiet probe.
                MessageBoxUtilities.ShowMessage1("You don't have a license for this feature. Please check your Licensing Status.", MessageBoxIcon.Warning, true, false);
            }
            catch (LicenseProxyException ex)
            {
                // Handled the same way as NotLicensedException, with the same text and a false
                // result.
                MessageBoxUtilities.ShowMessage1("You don't have a license for this feature. Please check your Licensing Status.", MessageBoxIcon.Warning, true, false);
            }
            // Shared exit for both catch clauses.
            return false;
        }

        /// <summary>
        /// Private helper that all three public entry points call before their delegate; it returns
        /// nothing and shows nothing.
        /// </summary>
        static void VerifyStores()
        {
            // The empty catch below absorbs every exception from both calls, so VerifyStores
            // returns normally and the launcher goes on to its delegate; a licence problem then
            // shows up only through the delegate's own check.
            try
            {
                // Called first; if it throws, the Acquire call below is skipped, because both
                // calls share one try.
                SpAgent.Configuration.VerifyStoresInitialized();
                // Acquire receives a callback that is given requestedSets and returns an array of
                // strings.
                SpAgent.Distributed.Acquire(requestedSets =>
                {
                    // Ignores requestedSets and always returns the shared empty string array, so
                    // whatever sets are offered, the callback names none.
                    return Array.Empty<string>();
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Nested private exception type, so code outside this class cannot refer to it by name;
        /// the three public entry points catch it and treat it the same as NotLicensedException.
        /// </summary>
        private class LicenseProxyException : Exception
        {
        }

        private static void CheckForLicenseWithProxy(string featureName)
        {
        }
    }
}
