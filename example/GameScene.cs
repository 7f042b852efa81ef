// Does the engine's part: builds the scene that Unity would load for the
// operations panel, and hands typed commands to its controls as a player's
// click or drag would, or to the airport's data as a saved game would have it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Enums;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fields hand the tests and Run the very components the panel scripts are wired to, so a command
/// and an assertion touch the same objects.
/// </summary>
public class GameScene
{
    public AirportController airport;
    public TimeController time;
    public NotificationsController notifications;
    public DialogPanel dialog;
    public Image gaOverlayImage;
    public OperationsPanelUI operationsPanel;
    public OperationsOverviewPanelUI overview;
    public JobTasksPanelUI jobTasksPanel;
    public ConstructionPanelUI constructionPanel;

    /// <summary>
    /// One entry per AddSliderRow call, in the order made: Screen prints the rows in this order and
    /// Run's slide looks a row up by its name.
    /// </summary>
    private readonly List<(string name, Slider slider, Text text)> sliderRows = new List<(string, Slider, Text)>();

    public GameScene(bool disableBaggageSimulation)
    {
        // AddComponent runs each Awake at once, so the scripts' static Instances point at these
        // objects; building another GameScene repoints them.
        airport = new GameObject("AirportController").AddComponent<AirportController>();
        // Set before the UIController is added last; with true, the tests expect the baggage row
        // to be inactive once construction ends.
        new GameObject("GameController").AddComponent<GameController>().disableBaggageSimulation = disableBaggageSimulation;
        time = new GameObject("TimeController").AddComponent<TimeController>();
        // Starting at 22:00, skip-night moves the clock to 06:00 on the next day.
        time.currentTime = new DateTime(2026, 1, 1, 22, 0, 0);
        notifications = new GameObject("NotificationsController").AddComponent<NotificationsController>();

        GameObject canvas = new GameObject("Canvas");
        dialog = Add<DialogPanel>("DialogPanel", canvas.transform);
        dialog.messageText = Add<Text>("Message", dialog.transform);
        // DialogPanel's Awake has already set its Instance; the panel stays hidden until
        // ShowMessagePanel, and Screen prints a dialog line only while it is active.
        dialog.gameObject.SetActive(false);
        TopPanelUI topPanel = Add<TopPanelUI>("TopPanel", canvas.transform);
        topPanel.statusBar = Add<StatusBarUI>("StatusBar", topPanel.transform);
        gaOverlayImage = Add<Image>("GAOverlay", topPanel.statusBar.transform);
        topPanel.statusBar.gaOverlayImage = gaOverlayImage;
        gaOverlayImage.enabled = false;

        operationsPanel = Add<OperationsPanelUI>("OperationsPanel", canvas.transform);
        // These three must be the panel's first and only children, in this order: FrontTab takes
        // the one at sibling index 2 as the tab in front.
        overview = Add<OperationsOverviewPanelUI>("OverviewPanel", operationsPanel.transform);
        jobTasksPanel = Add<JobTasksPanelUI>("JobTasksPanel", operationsPanel.transform);
        constructionPanel = Add<ConstructionPanelUI>("ConstructionPanel", operationsPanel.transform);

        // Rows go under the overview, not the operations panel, so they never shift the tabs'
        // sibling indices.
        overview.airportStatusText = AddSliderRow("airport", out overview.airportStatusSlider);
        // Its text is kept in no overview field; the tests reach it through the slider's parent
        // row.
        AddSliderRow("security", out overview.closeAllSecuritySlider);
        overview.tarmacLightsOnSliderHandleText = AddSliderRow("lights-on", out overview.tarmacLightsOnSlider);
        overview.tarmacLightsOffSliderHandleText = AddSliderRow("lights-off", out overview.tarmacLightsOffSlider);
        // Not a row, so it has no entry in sliderRows; Screen prints it on its own line and ga
        // flips it.
        overview.alwaysAcceptGAToggle = Add<Toggle>("AlwaysAcceptGA", overview.transform);
        overview.baggageHandlingStatusText = AddSliderRow("baggage", out overview.baggageHandlingSystemSlider);
        // The row, not the slider: hiding it hides the slider and its text together, and Run and
        // Screen both test the parent's activeSelf.
        overview.baggageMainTransform = overview.baggageHandlingSystemSlider.transform.parent;
        overview.avgas100LLRefuelingStatusText = AddSliderRow("avgas", out overview.avgas100LLRefuelingSlider);
        overview.jetA1RefuelingStatusText = AddSliderRow("jeta1", out overview.jetA1RefuelingSlider);
        overview.rampAgentServiceRoundStatusText = AddSliderRow("ramp", out overview.rampAgentServiceRoundSlider);
        overview.cateringServiceStatusText = AddSliderRow("catering", out overview.cateringServiceSlider);
        overview.cleaningServiceStatusText = AddSliderRow("cleaning", out overview.cleaningServiceSlider);
        overview.deIcingServiceStatusText = AddSliderRow("deicing", out overview.deIcingServiceSlider);
        overview.skipNightButton = Add<Button>("SkipNight", overview.transform);

        // Added last: its Awake starts the operations panel.
        canvas.AddComponent<UIController>().topPanel = topPanel;
    }

    /// <summary>
    /// Awake runs inside AddComponent before SetParent, so no Awake here sees a parent;
    /// UIController goes straight onto the finished canvas, so its Awake finds the panel below it.
    /// </summary>
    private static T Add<T>(string name, Transform parent) where T : Component
    {
        T component = new GameObject(name).AddComponent<T>();
        component.transform.SetParent(parent);
        return component;
    }

    // A slider and its text under one parent, as the close-all-security label is looked up.
    private Text AddSliderRow(string name, out Slider slider)
    {
        // The row object is named by the command word, e.g. lights-on, with children
        // lights-onSlider and lights-onText in that order.
        Transform row = new GameObject(name).transform;
        row.SetParent(overview.transform);
        slider = Add<Slider>(name + "Slider", row);
        Text text = Add<Text>(name + "Text", row);
        sliderRows.Add((name, slider, text));
        return text;
    }

    // Carries out one command; returns what went wrong, or null.
    public string Run(string command)
    {
        // slide lights-on 19 splits into name, argument and words[2]; further words are ignored,
        // and an empty line falls to the default case.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string name = words.Length > 0 ? words[0] : string.Empty;
        string argument = words.Length > 1 ? words[1] : string.Empty;

        // The panel's controls take a player's input only while it is shown.
        if (!operationsPanel.gameObject.activeSelf && name is "tab" or "slide" or "ga" or "skip-night")
            return "the operations panel is closed";

        switch (name)
        {
            case "open":
                operationsPanel.gameObject.SetActive(true);
                operationsPanel.LoadPanel();
                return null;
            case "tab":
                if (argument == "overview")
                    operationsPanel.DisplayOverviewPanel();
                else if (argument == "jobs")
                    operationsPanel.DisplayJobTasksPanel();
                else if (argument == "incidents")
                    operationsPanel.DisplayIncidentPanel();
                else if (argument == "construction")
                    operationsPanel.DisplayConstructionPanel();
                else
                    return "unknown tab: " + argument;
                return null;
            case "slide":
                // Find returns a default tuple when no row matches, and its slider is null, hence
                // the check below.
                Slider slider = sliderRows.Find(row => row.name == argument).slider;
                if (slider == null)
                    return "unknown slider: " + argument;
                if (words.Length < 3 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
                    return "slide " + argument + " needs a number";
                // A hidden row, such as baggage with simulation off, or a locked slider is
                // refused, as a player could not drag it.
                if (!slider.transform.parent.gameObject.activeSelf || !slider.interactable)
                    return argument + " takes no input";
                // Listeners run only when the value changes; setting the current value does
                // nothing.
                slider.value = value;
                return null;
            case "ga":
                overview.alwaysAcceptGAToggle.isOn = !overview.alwaysAcceptGAToggle.isOn;
                return null;
            case "skip-night":
                overview.skipNightButton.onClick.Invoke();
                return null;
            case "refresh":
                operationsPanel.UpdatePanel();
                return null;
            case "hire":
                // Case is ignored, so rampagent works; TryParse also accepts a number such as 7,
                // which IsDefined then rejects.
                if (!Enum.TryParse(argument, true, out EmployeeType employeeType) || !Enum.IsDefined(employeeType))
                    return "unknown employee type: " + argument;
                airport.employees.Add(employeeType);
                return null;
            case "build-fuel-depot":
                // A new GUID each time, so every call adds a depot; HasFuelDepot only asks whether
                // the list is non-empty.
                airport.fuelDepotReferenceIDs.Add(Guid.NewGuid().ToString());
                return null;
            case "upgrade":
                if (!Enum.TryParse(argument, true, out UpgradeCategories upgrade) || !Enum.IsDefined(upgrade))
                    return "unknown upgrade: " + argument;
                airport.AirportData.upgrades.Add(upgrade);
                return null;
            case "notify":
                if (argument == string.Empty)
                    return "notify needs a notification id";
                notifications.notificationIDs.Add(argument);
                return null;
            default:
                return "unknown command: " + command;
        }
    }

    /// <summary>
    /// Renders what a player would see as text: the panel state and front tab, each visible row,
    /// the toggle, then the overlay, any open dialog and the clock.
    /// </summary>
    public string Screen()
    {
        StringBuilder screen = new StringBuilder();

        if (!operationsPanel.gameObject.activeSelf)
        {
            screen.AppendLine("operations panel: closed");
        }
        else
        {
            screen.AppendLine("operations panel: " + FrontTab());
            foreach ((string name, Slider slider, Text text) in sliderRows)
            {
                if (slider.transform.parent.gameObject.activeSelf)
                {
                    // Fixed widths line the rows up: the name in 10, the value right-aligned in 3,
                    // and the lock note padded to 9 so the text starts in one column.
                    screen.AppendLine($"  {name,-10} {slider.value,3}{(slider.interactable ? "" : " (locked)"),-9}  {text.text}");
                }
            }
            screen.AppendLine("  always accept GA: " + (overview.alwaysAcceptGAToggle.isOn ? "on" : "off"));
        }

        screen.AppendLine("GA overlay: " + (gaOverlayImage.enabled ? "shown" : "hidden"));
        if (dialog.gameObject.activeSelf)
        {
            screen.AppendLine("dialog: " + dialog.messageText.text);
        }
        screen.Append("clock: " + time.currentTime.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
        return screen.ToString();
    }

    // The tab in front is the last of the panel's children; which one is flagged is told beside it.
    private string FrontTab()
    {
        MonoBehaviour[] tabs = { overview, jobTasksPanel, constructionPanel };
        MonoBehaviour front = Array.Find(tabs, tab => tab.transform.GetSiblingIndex() == tabs.Length - 1);
        // After tab incidents none is flagged, so the line names the tab last brought forward and
        // adds the note.
        bool flagged = overview.isDisplayed || jobTasksPanel.isDisplayed || constructionPanel.isDisplayed;
        return front.gameObject.name + (flagged ? "" : " (no tab displayed)");
    }
}
