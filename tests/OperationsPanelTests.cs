/*
 * Drives the operations panel only through GameScene's commands, as a player would, and checks
 * what the panel's scripts leave in the airport data, the labels, the dialog and the clock. xUnit
 * makes a new instance of the class for each test, so every test starts from the scene its field
 * initializer builds, with the panel closed and the data at its defaults. Most tests first set
 * data or hire staff, then open, slide or refresh, and read back both the model and the visible
 * text.
 */
using System;
using Enums;
using UnityEngine.UI;
using Xunit;

// The scripts keep their Instances in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class OperationsPanelTests
{
    /// <summary>
    /// Passing false keeps baggage simulation on, so the baggage row is visible.
    /// </summary>
    private readonly GameScene scene = new GameScene(false);

    private AirportModel Data => scene.airport.AirportData;

    [Fact]
    public void StartAndOpeningLoadTheOverviewFromAirportData()
    {
        Assert.NotNull(UIController.Instance);
        // A constructed scene starts with the panel closed; only open shows it.
        Assert.False(scene.operationsPanel.gameObject.activeSelf);
        Data.airportStatus = true;
        // Hours print without a leading zero, so 7 is expected as 7:00.
        Data.tarmacLightsOffTimeHour = 7;

        Assert.Null(scene.Run("open"));

        Assert.True(scene.operationsPanel.gameObject.activeSelf);
        Assert.True(scene.overview.isDisplayed);
        // Index 2 is the last of the three tabs, which is the one in front.
        Assert.Equal(2, scene.overview.transform.GetSiblingIndex());
        Assert.Equal("AIRPORT OPEN", scene.overview.airportStatusText.text);
        Assert.Equal("7:00", scene.overview.tarmacLightsOffSliderHandleText.text);
        Assert.Equal("RAMP AGENT SERVICE ROUND DISABLED", scene.overview.rampAgentServiceRoundStatusText.text);
    }

    [Fact]
    public void TabsComeToTheFrontAndOnlyTheDisplayedOneLoads()
    {
        scene.Run("open");

        scene.Run("tab jobs");
        Assert.True(scene.jobTasksPanel.isDisplayed);
        Assert.False(scene.overview.isDisplayed);
        Assert.Equal(2, scene.jobTasksPanel.transform.GetSiblingIndex());

        // This is set after the overview last loaded: reopening and refreshing with jobs in front
        // are expected to leave its label at AIRPORT CLOSED, since only the displayed tab loads.
        Data.airportStatus = true;
        scene.Run("open");
        scene.Run("refresh");
        Assert.Equal(2, scene.jobTasksPanel.transform.GetSiblingIndex());
        Assert.Equal("AIRPORT CLOSED", scene.overview.airportStatusText.text);

        scene.Run("tab construction");
        Assert.True(scene.constructionPanel.isDisplayed);
        Assert.Equal(2, scene.constructionPanel.transform.GetSiblingIndex());

        scene.Run("tab incidents");
        Assert.False(scene.overview.isDisplayed || scene.jobTasksPanel.isDisplayed || scene.constructionPanel.isDisplayed);

        // Back on the overview, the load picks up the open airport.
        scene.Run("tab overview");
        Assert.Equal(2, scene.overview.transform.GetSiblingIndex());
        Assert.Equal("AIRPORT OPEN", scene.overview.airportStatusText.text);
    }

    [Fact]
    public void OpeningTheAirportClearsItsNotification()
    {
        // Queued before opening; setting the airport open is expected to remove it.
        scene.Run("notify AirportStatus");
        scene.Run("open");

        scene.Run("slide airport 1");
        Assert.True(Data.airportStatus);
        Assert.Equal("AIRPORT OPEN", scene.overview.airportStatusText.text);
        Assert.Empty(scene.notifications.notificationIDs);

        scene.Run("slide airport 0");
        Assert.False(Data.airportStatus);
        Assert.Equal("AIRPORT CLOSED", scene.overview.airportStatusText.text);
    }

    [Fact]
    public void CloseAndOpenAllSecurity()
    {
        // Fetched before open: the row exists from construction, and its first Text is the one
        // beside the slider.
        Text label = scene.overview.closeAllSecuritySlider.transform.parent.GetComponentInChildren<Text>();
        scene.Run("open");
        // Security open shows as 1, so the slider is the inverse of closeAllSecurity.
        Assert.Equal(1, scene.overview.closeAllSecuritySlider.value);

        scene.Run("slide security 0");
        // refresh reloads the overview from the data before the label is read.
        scene.Run("refresh");
        Assert.True(Data.closeAllSecurity);
        Assert.Equal("CLOSE ALL SECURITY", label.text);
        Assert.Equal(0, scene.overview.closeAllSecuritySlider.value);

        scene.Run("slide security 1");
        scene.Run("refresh");
        Assert.False(Data.closeAllSecurity);
        Assert.Equal("OPEN ALL SECURITY", label.text);
    }

    [Fact]
    public void TarmacLightsHours()
    {
        scene.Run("open");

        // The stub Slider has no range, so 19 and 6 reach the listeners unchanged.
        scene.Run("slide lights-on 19");
        scene.Run("slide lights-off 6");

        Assert.Equal(19, Data.tarmacLightsOnTimeHour);
        Assert.Equal("19:00", scene.overview.tarmacLightsOnSliderHandleText.text);
        Assert.Equal(6, Data.tarmacLightsOffTimeHour);
        Assert.Equal("6:00", scene.overview.tarmacLightsOffSliderHandleText.text);
    }

    [Fact]
    public void AlwaysAcceptGASetsTheDataAndTheOverlay()
    {
        scene.Run("open");

        // Each ga flips the toggle; the data flag and the GA overlay are expected to follow it
        // both ways.
        scene.Run("ga");
        Assert.True(Data.alwaysAcceptGA);
        Assert.True(scene.gaOverlayImage.enabled);

        scene.Run("ga");
        Assert.False(Data.alwaysAcceptGA);
        Assert.False(scene.gaOverlayImage.enabled);
    }

    [Fact]
    public void BaggageHandlingNeedsTheUpgradeFourRampAgentsAndTheServiceRound()
    {
        Slider baggage = scene.overview.baggageHandlingSystemSlider;
        scene.Run("open");
        Assert.False(baggage.interactable);
        // Without the upgrade the slider is locked, so Run refuses before any value changes.
        Assert.Equal("baggage takes no input", scene.Run("slide baggage 1"));

        scene.Run("upgrade ConveyorBeltSystem");
        scene.Run("hire RampAgent");
        scene.Run("hire RampAgent");
        scene.Run("hire RampAgent");
        // refresh comes before the slide, because Run refuses a slider that is still locked.
        scene.Run("refresh");
        scene.Run("slide baggage 1");
        // With three agents, the listener shows the dialog and the slider is expected back at 0.
        Assert.Equal("You need at least 4 ramp agents to enable baggage handling.", scene.dialog.messageText.text);
        Assert.Equal(0, baggage.value);

        // A fourth agent meets the count, but the service round is still off.
        scene.Run("hire RampAgent");
        scene.Run("slide baggage 1");
        Assert.Equal("Baggage handling requires ramp agent service round.", scene.dialog.messageText.text);
        Assert.Equal(0, baggage.value);
        Assert.False(Data.baggageHandlingSystemEnabled);

        // Four agents cover the round's minimum of two, so it enables, and baggage then follows.
        scene.Run("slide ramp 1");
        scene.Run("slide baggage 1");
        Assert.True(Data.baggageHandlingSystemEnabled);
        Assert.Equal(1, baggage.value);
        Assert.Equal("BAGGAGE HANDLING SYSTEM ENABLED", scene.overview.baggageHandlingStatusText.text);
    }

    [Fact]
    public void BaggageSectionIsHiddenWhileBaggageSimulationIsOff()
    {
        Assert.True(scene.overview.baggageMainTransform.gameObject.activeSelf);
        // This second scene has simulation off; it also replaces the static Instances, so it comes
        // last.
        Assert.False(new GameScene(true).overview.baggageMainTransform.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void RefuelingServiceNeedsAFuelDepot(bool avgas)
    {
        string slider = avgas ? "avgas" : "jeta1";
        Text status = avgas ? scene.overview.avgas100LLRefuelingStatusText : scene.overview.jetA1RefuelingStatusText;
        Func<bool> enabled = () => avgas ? Data.avgas100LLRefuelingServiceEnabled : Data.jetA1RefuelingServiceEnabled;
        // The upgrade goes straight into the data, so the slider takes input once the panel opens.
        Data.upgrades.Add(avgas ? UpgradeCategories.Avgas100LLFuelServiceUpgrade : UpgradeCategories.JetA1FuelServiceUpgrade);
        scene.Run("open");

        scene.Run("slide " + slider + " 1");
        Assert.Equal(avgas ? "Requires an Avgas fuel depot." : "Requires a Jet-A1 fuel depot.", scene.dialog.messageText.text);
        Assert.False(enabled());
        Assert.EndsWith("SERVICE DISABLED", status.text);

        scene.Run("build-fuel-depot");
        // This slide reaches the listener only because the refused one was put back to 0; setting
        // an unchanged value calls nothing.
        scene.Run("slide " + slider + " 1");
        Assert.True(enabled());
        Assert.EndsWith("SERVICE ENABLED", status.text);
    }

    [Fact]
    public void RampAgentServiceRoundNeedsTwoRampAgents()
    {
        scene.Run("hire RampAgent");
        scene.Run("open");

        scene.Run("slide ramp 1");
        Assert.Equal("You need at least 2 ramp agents to service a single flight.", scene.dialog.messageText.text);
        Assert.False(Data.rampAgentServiceRoundEnabled);
        Assert.Equal(0, scene.overview.rampAgentServiceRoundSlider.value);

        scene.Run("hire RampAgent");
        scene.Run("slide ramp 1");
        Assert.True(Data.rampAgentServiceRoundEnabled);
        Assert.Equal("RAMP AGENT SERVICE ROUND ENABLED", scene.overview.rampAgentServiceRoundStatusText.text);
    }

    [Theory]
    [InlineData("catering")]
    [InlineData("cleaning")]
    [InlineData("deicing")]
    public void AircraftServiceSwitches(string slider)
    {
        OperationsOverviewPanelUI overview = scene.overview;
        // EndsWith checks the state word and skips the service's name.
        Text status = slider == "catering" ? overview.cateringServiceStatusText : slider == "cleaning" ? overview.cleaningServiceStatusText : overview.deIcingServiceStatusText;
        Func<bool> enabled = () => slider == "catering" ? Data.cateringServiceEnabled : slider == "cleaning" ? Data.cleaningServiceEnabled : Data.deIcingServiceEnabled;
        scene.Run("open");

        scene.Run("slide " + slider + " 1");
        Assert.True(enabled());
        Assert.EndsWith(" ENABLED", status.text);

        scene.Run("slide " + slider + " 0");
        Assert.False(enabled());
        Assert.EndsWith(" DISABLED", status.text);
    }

    [Theory]
    [InlineData(22, 2)]
    [InlineData(3, 1)]
    public void SkipNightMovesTheClockToTheNextSixOClock(int hour, int expectedDay)
    {
        // From 22:00 the next 06:00 falls on day 2; from 03:00 it falls at 06:00 on day 1.
        scene.time.currentTime = new DateTime(2026, 1, 1, hour, 0, 0);
        scene.Run("open");

        // Goes through the button's onClick, so it depends on the overview's listener calling
        // SkipNight.
        scene.Run("skip-night");

        Assert.Equal(new DateTime(2026, 1, expectedDay, 6, 0, 0), scene.time.currentTime);
    }
}
