/*
 * Tests ConfigAppDomain, a static store of settings that keeps string values under keys, and
 * helpers built on it. All calls are static, so whatever one test stores stays for the whole test
 * process.
 */
using System;
using System.Collections.Generic;
using Tallenex.Products;
using ValraDor.ProgressBar;
using ValraDor.Utilities.AppDomainUtils;
using Xunit;

namespace ValraDor.Tests;

public class ConfigAppDomainTests
{
    [Fact]
    public void InitAppDomainStoresKeysHidesCancelAndClearsActiveFunction()
    {
        // The active function is set first so that InitAppDomain can be seen clearing it back to
        // "".
        ConfigAppDomain.SetActiveFunction("Export");
        // The product code is stored under a key built from it, "ApplicationData_Product" + "F7".
        // Init also hides the progress window's Cancel button.
        ConfigAppDomain.InitAppDomain("de", "F7", "CLT", "https://help.example/", "Framing");

        Assert.Equal("F7", ConfigAppDomain.GetValue("ApplicationData_ProductF7", ""));
        Assert.Equal("https://help.example/", ConfigAppDomain.GetHelpUrl());
        Assert.Equal("Framing", ConfigAppDomain.GetComponentDisplayName());
        Assert.Equal("", ConfigAppDomain.GetActiveFunction());
        Assert.False(Progress.IsCancelButtonVisible);
        Assert.True(ConfigAppDomain.IsWoodFramingClt());
        Assert.False(ConfigAppDomain.IsSmartDocumentation());

        // The display name may be left out. Component type "DOCUMENTATION" selects smart
        // documentation and turns the CLT flag off again.
        ConfigAppDomain.InitAppDomain("de", "F7", "DOCUMENTATION", "");
        Assert.True(ConfigAppDomain.IsSmartDocumentation());
        Assert.False(ConfigAppDomain.IsWoodFramingClt());
        Assert.True(ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation());

        // Lowercase "documentation" sets neither flag, so the component type match is
        // case-sensitive.
        ConfigAppDomain.InitAppDomain("de", "F7", "documentation", "");
        Assert.False(ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation());
    }

    [Fact]
    public void GettersReturnWhatTheSettersStoredOrTheirDefaults()
    {
        // These are the values when nothing has been set. GetDockVendorDomainValue gives back its
        // argument.
        Assert.Equal("tools4revit", ConfigAppDomain.GetComponentName());
        Assert.Equal("TOOLS 4 BIM", ConfigAppDomain.GetPanelNameBySmartDock());
        Assert.Equal("vendor", ConfigAppDomain.GetDockVendorDomainValue("vendor"));

        ConfigAppDomain.SetComponentName("walls");
        ConfigAppDomain.SetDisplayVersion("26.1");
        ConfigAppDomain.SetComponentProgramDataForlder("/data");
        ConfigAppDomain.SetComponentLibaryPath("/lib");
        ConfigAppDomain.SetComponentLibaryPathDomain("/domain");
        ConfigAppDomain.SetComponentLibraryUnitType("Metric");
        Assert.Equal("walls", ConfigAppDomain.GetComponentName());
        Assert.Equal("26.1", ConfigAppDomain.GetDisplayVersion());
        Assert.Equal("/data", ConfigAppDomain.GetComponentProgramDataForlder());
        Assert.Equal("/lib", ConfigAppDomain.GetComponentLibaryPath());
        Assert.Equal("/domain", ConfigAppDomain.GetComponentLibaryPathDomain());
        Assert.Equal("Metric", ConfigAppDomain.GetComponentLibraryUnitType());

        // A whitespace-only language falls back to "en", even ahead of the "fr" passed as the
        // fallback.
        ConfigAppDomain.SetDesiredLanguage(" ");
        Assert.Equal("en", ConfigAppDomain.GetDesiredLanguage("fr"));
        ConfigAppDomain.SetDesiredLanguage("lv");
        Assert.Equal("lv", ConfigAppDomain.GetDesiredLanguage());
    }

    [Fact]
    public void GetHelpAdressReadsTheSlotNamedByTheAppGuidParameter()
    {
        // The help address is looked up under the AppGuid value plus "HelpUrl", here "abcHelpUrl".
        // It gives "" when that slot is unset, and also for a component without parameters or a
        // null component.
        var component = new Component { Parameters = new List<ComponentParameter> { new() { Key = "AppGuid", Value = "abc" } } };
        Assert.Equal("", ConfigAppDomain.GetHelpAdress(component));

        ConfigAppDomain.SetValue("abcHelpUrl", "https://help.example/abc");
        Assert.Equal("https://help.example/abc", ConfigAppDomain.GetHelpAdress(component));
        Assert.Equal("", ConfigAppDomain.GetHelpAdress(new Component()));
        Assert.Equal("", ConfigAppDomain.GetHelpAdress(null));
    }

    [Fact]
    public void GetEnvironmentVariablesReturnsTheProcessEnvironment()
    {
        // The variable is set on the process, so the dictionary must reflect the live process
        // environment.
        Environment.SetEnvironmentVariable("VALRADOR_TEST", "1");
        Assert.Equal("1", EnviromentVariables.GetEnvironmentVariables()["VALRADOR_TEST"]);
    }
}
