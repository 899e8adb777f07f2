/*
 * Exposes each scenario to xUnit as a fact: every test hands Agent.Run its own method name through
 * nameof, and each of those names is also the name of a parameterless public static method in
 * Scenarios.
 */
using Xunit;

public class BrowserTests
{
    /// <summary>
    /// nameof turns the method's own name into the string that is passed, so the string always
    /// equals the fact's name, which the matching Scenarios method also carries.
    /// </summary>
    [Fact] public void StartShowsHomeAndTheCatalogInTheNavigationList() { Agent.Run(nameof(StartShowsHomeAndTheCatalogInTheNavigationList)); }
    [Fact] public void NavigationListOpensAControlPage() { Agent.Run(nameof(NavigationListOpensAControlPage)); }
    [Fact] public void AllControlsShowsTilesThatScrollAndTheCategorisedList() { Agent.Run(nameof(AllControlsShowsTilesThatScrollAndTheCategorisedList)); }
    [Fact] public void ControlScreenShowsItsExamplesAndGoesBack() { Agent.Run(nameof(ControlScreenShowsItsExamplesAndGoesBack)); }
    [Fact] public void SearchSuggestsWhileTypingAndEnterShowsResults() { Agent.Run(nameof(SearchSuggestsWhileTypingAndEnterShowsResults)); }
    [Fact] public void ThemeSwitchCollapseHomeButtonAndLogo() { Agent.Run(nameof(ThemeSwitchCollapseHomeButtonAndLogo)); }
    [Fact] public void CtrlHOpensTheSpyWhoseSelectorPicksAControl() { Agent.Run(nameof(CtrlHOpensTheSpyWhoseSelectorPicksAControl)); }
    [Fact] public void FirstStartAsksForAnalyticsAndTracksToTheStandIn() { Agent.Run(nameof(FirstStartAsksForAnalyticsAndTracksToTheStandIn)); }
    [Fact] public void BackHistoryKeepsOneExampleAndRootsResetIt() { Agent.Run(nameof(BackHistoryKeepsOneExampleAndRootsResetIt)); }
    [Fact] public void ExampleScreenHostsTheGuiWithItsTools() { Agent.Run(nameof(ExampleScreenHostsTheGuiWithItsTools)); }
    [Fact] public void ExampleBaseClassesStartTheGuiAsItsOwnProcess() { Agent.Run(nameof(ExampleBaseClassesStartTheGuiAsItsOwnProcess)); }
    /// <summary>
    /// This fact and the next map to the two scenarios that never call StartBrowser.
    /// </summary>
    [Fact] public void WaitingScreenClosesWithoutTheBrowser() { Agent.Run(nameof(WaitingScreenClosesWithoutTheBrowser)); }
    [Fact] public void ExampleInfoFindsFormTypesAndFiles() { Agent.Run(nameof(ExampleInfoFindsFormTypesAndFiles)); }
}
