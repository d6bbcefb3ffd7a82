using System;
using Autodesk.Revit.UI;
using MineTra.BimCore;
using MineTra.BimTreeCore;
using MineTra.Common.Command;
using MineTra.Licensing;
using MineTra.Revit.Extentions.Utilities;
using MineTra.Utilities;
using MineTra.Utilities.AppDomainUtils;
using MineTra.Wpf.Extensions;
using Exception = System.Exception;

namespace MineTra.BimTree;

/// <summary>
/// Runs a command after the license validation.
/// </summary>
internal class CoreNew
{
    // To store the command to execute.
    public ICommandStart Command { get; set; }
    // The result for the command execution.
    public Result Result { get; set; } = Result.Cancelled;

    /// <summary>
    /// Starts this task.
    /// </summary>
    public void Start(ICommandStart command)
    {
        // The command must be stored before the licence check, because StartProtected reads it.
        Command = command;
        LicencingValidation.StartIfValid(StartProtected, Licenses.CheckForBimTreeLicense);
    }

    /// <summary>
    /// Starts this task the protected version with the license validation.
    /// </summary>
    public void StartProtected()
    {
        // These objects are constructed and dropped. They are not used afterwards.
        new BimCorePreload();
        new BimTreeCoreHack();
        new WpfStylesPreload();
        Ac.Mui.Utils.Culture.ResetCurrentCultureToOriginal();
        Ac.Mui.Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");
        Ac.Mui.Utils.Culture.SetEnglishDecimalNumberFormat();
        // Reading CurrentComponent.Component here can throw the type initialisation error, and it
        // is not caught in this method.
        ConfigAppDomain.InitAppDomain(Ac.Mui.Localization.Language, Properties.Resources.ApplicationData_ProductE1, Properties.Resources.ApplicationData_SubProductE1, Commands.cEHelp.GetHelpURL(), CurrentComponent.Component.DisplayName);
        ConfigAppDomain.SetComponentName(CurrentComponent.Component.DisplayName);
        // Set before the global error check, so an early return reports Failed. If the licence
        // check fails, Result stays Cancelled.
        Result = Result.Failed;

        if (GlobalErrorHandler.HaveGlobalErrors())
        {
            return;
        }
        Result = Command.Start();
    }
}
