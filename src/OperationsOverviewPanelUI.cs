/*
 * Binds the operations overview controls (sliders, a toggle and a button) to the airport's
 * settings and keeps both in step. InitializePanel wires the listeners once, and LoadPanel copies
 * the stored settings onto the controls through the Set methods. When the player moves a control,
 * its Update method writes to AirportData and refreshes the status text. Setting a Unity slider's
 * value raises onValueChanged whenever the value actually changes, so the Set methods can trigger
 * the Update handlers. Several handlers also call UpdatePanel, which reloads the whole panel; this
 * nesting stops once no slider value changes anymore.
 */
using Enums;
using UnityEngine;
using UnityEngine.UI;

public class OperationsOverviewPanelUI : MonoBehaviour {
    [Header("--- Operations Overview Panel UI ---")]
    public bool isDisplayed;
    public Slider airportStatusSlider;
    public Text airportStatusText;
    public Slider closeAllSecuritySlider;
    public Slider tarmacLightsOnSlider;
    public Text tarmacLightsOnSliderHandleText;
    public Slider tarmacLightsOffSlider;
    public Text tarmacLightsOffSliderHandleText;
    public Toggle alwaysAcceptGAToggle;
    public Slider baggageHandlingSystemSlider;
    public Text baggageHandlingStatusText;
    public Slider avgas100LLRefuelingSlider;
    public Text avgas100LLRefuelingStatusText;
    public Slider jetA1RefuelingSlider;
    public Text jetA1RefuelingStatusText;
    public Slider rampAgentServiceRoundSlider;
    public Text rampAgentServiceRoundStatusText;
    public Slider cateringServiceSlider;
    public Text cateringServiceStatusText;
    public Slider cleaningServiceSlider;
    public Text cleaningServiceStatusText;
    public Slider deIcingServiceSlider;
    public Text deIcingServiceStatusText;
    public Button skipNightButton;

    /// <summary>
    /// Root of the baggage controls, hidden when the game controller turns baggage simulation off.
    /// </summary>
    public Transform baggageMainTransform;

    /// <summary>
    /// Label of the close-all-security slider, looked up in InitializePanel rather than assigned in
    /// the inspector.
    /// </summary>
    private Text closeAllSecuritySliderText;

    /// <summary>
    /// Must run before LoadPanel, because it fills closeAllSecuritySliderText, which
    /// SetCloseAllSecuritySlider writes to. Each delegate ignores the new value it receives and
    /// reads the control itself. The close-all-security slider is not wired here but in LoadPanel.
    /// </summary>
    public void InitializePanel() {
        airportStatusSlider.onValueChanged.AddListener(delegate {
            UpdateAirportStatusSlider();
        });
        tarmacLightsOnSlider.onValueChanged.AddListener(delegate {
            UpdateTarmacLightsOnSlider();
        });
        tarmacLightsOffSlider.onValueChanged.AddListener(delegate {
            UpdateTarmacLightsOffSlider();
        });
        alwaysAcceptGAToggle.onValueChanged.AddListener(delegate {
            UpdateAlwaysAcceptGAToggle();
        });
        baggageHandlingSystemSlider.onValueChanged.AddListener(delegate
        {
            UpdateBaggageHandlingSystemSlider();
        });
        avgas100LLRefuelingSlider.onValueChanged.AddListener(delegate
        {
            UpdateAvgas100LLRefuelingServiceSlider();
        });
        jetA1RefuelingSlider.onValueChanged.AddListener(delegate {
            UpdateJetA1RefuelingServiceSlider();
        });
        rampAgentServiceRoundSlider.onValueChanged.AddListener(delegate
        {
            UpdateRampAgentServiceRoundSlider();
        });
        cateringServiceSlider.onValueChanged.AddListener(delegate {
            UpdateCateringServiceSlider();
        });
        cleaningServiceSlider.onValueChanged.AddListener(delegate {
            UpdateCleaningServiceSlider();
        });
        deIcingServiceSlider.onValueChanged.AddListener(delegate {
            UpdateDeIcingServiceSlider();
        });
        skipNightButton.onClick.AddListener(delegate {
            Singleton<TimeController>.Instance.SkipNight();
        });

        // Takes the first Text found under the slider's parent, which can be a sibling's label,
        // not only one on the slider itself.
        closeAllSecuritySliderText = closeAllSecuritySlider.transform.parent.GetComponentInChildren<Text>();

        baggageMainTransform.gameObject.SetActive(!Singleton<GameController>.Instance.disableBaggageSimulation);
    }

    /// <summary>
    /// The Set calls come first, so this handler is attached only after the slider has been set.
    /// Because the Set calls assign slider values, they can fire the other handlers already
    /// attached in InitializePanel.
    /// </summary>
    public void LoadPanel() {
        SetAirportStatusSlider();
        SetCloseAllSecuritySlider();
        SetTarmacLightsOnSlider();
        SetTarmacLightsOffSlider();
        SetAlwaysAcceptGAToggle();
        SetBaggageHandlingSystemSlider();
        SetAvgas100LLRefuelingServiceSlider();
        SetJetA1RefuelingServiceSlider();
        SetRampAgentServiceRoundSlider();
        SetCateringServiceSlider();
        SetCleaningServiceSlider();
        SetDeIcingServiceSlider();

        // Clearing the listeners before adding one keeps a single handler however often LoadPanel
        // runs, so one slider move closes or opens the checkpoints only once.
        closeAllSecuritySlider.onValueChanged.RemoveAllListeners();
        closeAllSecuritySlider.onValueChanged.AddListener(delegate {
            UpdateCloseAllSecuritySlider();
        });
    }

    /// <summary>
    /// Reloads every control from AirportData. The refueling, ramp-round and baggage handlers call
    /// this so that a rejected change snaps the slider back to the stored setting.
    /// </summary>
    public void UpdatePanel() {
        LoadPanel();
    }

    /// <summary>
    /// 0 means closed, and any other value means open. Opening also drops a pending "AirportStatus"
    /// notification.
    /// </summary>
    private void UpdateAirportStatusSlider() {
        if (airportStatusSlider.value == 0f) {
            Singleton<AirportController>.Instance.AirportData.airportStatus = false;
            airportStatusText.text = "AIRPORT CLOSED";
        }
        else {
            Singleton<AirportController>.Instance.AirportData.airportStatus = true;
            airportStatusText.text = "AIRPORT OPEN";
            NotificationsController.Instance.AttemptRemoveNotification("AirportStatus");
        }
    }

    private void SetAirportStatusSlider() {
        if (Singleton<AirportController>.Instance.AirportData.airportStatus == false) {
            airportStatusSlider.value = 0;
            airportStatusText.text = "AIRPORT CLOSED";
        }
        else {
            airportStatusSlider.value = 1;
            airportStatusText.text = "AIRPORT OPEN";
        }
    }

    /// <summary>
    /// 0 closes every checkpoint and any other value opens them; AirportController does the actual
    /// switching.
    /// </summary>
    private void UpdateCloseAllSecuritySlider() {
        if (closeAllSecuritySlider.value == 0) {
            // close all security checkpoints
            Singleton<AirportController>.Instance.OpenCloseAllSecurityCheckpoints(false);
        }
        else {
            // open all security
            Singleton<AirportController>.Instance.OpenCloseAllSecurityCheckpoints(true);

        }
    }

    /// <summary>
    /// The value is 1 when closeAllSecurity is false. The label names the opposite state of the
    /// stored flag, for example "OPEN ALL SECURITY" when the value is 1.
    /// </summary>
    private void SetCloseAllSecuritySlider() {
        if (Singleton<AirportController>.Instance.AirportData.closeAllSecurity == false) {
            closeAllSecuritySliderText.text = "OPEN ALL SECURITY";
            closeAllSecuritySlider.value = 1;
        }
        else {
            closeAllSecuritySliderText.text = "CLOSE ALL SECURITY";
            closeAllSecuritySlider.value = 0;
        }
    }

    /// <summary>
    /// The float value is cast to an int hour for storage. The handle shows the raw value with
    /// ":00", so a value of 18 reads "18:00".
    /// </summary>
    private void UpdateTarmacLightsOnSlider() {

        Singleton<AirportController>.Instance.AirportData.tarmacLightsOnTimeHour = (int)tarmacLightsOnSlider.value;

        tarmacLightsOnSliderHandleText.text = tarmacLightsOnSlider.value + ":00";
    }

    private void SetTarmacLightsOnSlider() {
        tarmacLightsOnSlider.value = Singleton<AirportController>.Instance.AirportData.tarmacLightsOnTimeHour;
        tarmacLightsOnSliderHandleText.text = tarmacLightsOnSlider.value + ":00";
    }

    private void UpdateTarmacLightsOffSlider() {
        Singleton<AirportController>.Instance.AirportData.tarmacLightsOffTimeHour = (int)tarmacLightsOffSlider.value;
        tarmacLightsOffSliderHandleText.text = tarmacLightsOffSlider.value + ":00";
    }

    private void SetTarmacLightsOffSlider() {
        tarmacLightsOffSlider.value = Singleton<AirportController>.Instance.AirportData.tarmacLightsOffTimeHour;
        tarmacLightsOffSliderHandleText.text = tarmacLightsOffSlider.value + ":00";
    }

    /// <summary>
    /// Also mirrors the setting on the top status bar's GA overlay, so the two stay consistent on
    /// every load.
    /// </summary>
    private void SetAlwaysAcceptGAToggle() {
        bool alwaysAcceptGA = Singleton<AirportController>.Instance.AirportData.alwaysAcceptGA;
        alwaysAcceptGAToggle.isOn = alwaysAcceptGA;
        UIController.Instance.topPanel.statusBar.SetGAOverlayImage(alwaysAcceptGA);
    }
    
    public void UpdateAlwaysAcceptGAToggle() {
        bool alwaysAcceptGA = alwaysAcceptGAToggle.isOn;
        Singleton<AirportController>.Instance.AirportData.alwaysAcceptGA = alwaysAcceptGA;
        UIController.Instance.topPanel.statusBar.SetGAOverlayImage(alwaysAcceptGA);
    }

    /// <summary>
    /// Enabling needs two checks, in this order: at least 4 ramp agents, then the ramp-agent
    /// service round switched on. For example, with 3 agents the message is shown and the slider is
    /// set back to 0. That change re-enters this handler through the 0 branch, which stores the
    /// system as disabled before the panel reloads.
    /// </summary>
    private void UpdateBaggageHandlingSystemSlider()
    {
        if (baggageHandlingSystemSlider.value == 0)
        {
            // disable baggage handling system
            Singleton<AirportController>.Instance.AirportData.baggageHandlingSystemEnabled = false;
            baggageHandlingStatusText.text = "BAGGAGE HANDLING SYSTEM DISABLED";
        }
        else if (Singleton<AirportController>.Instance.GetEmployeeCountByType(EmployeeType.RampAgent) < 4)
        {
            DialogPanel.Instance.ShowMessagePanel("You need at least 4 ramp agents to enable baggage handling.");
            baggageHandlingSystemSlider.value = 0;
        }
        else if (rampAgentServiceRoundSlider.value == 0)
        {
            DialogPanel.Instance.ShowMessagePanel("Baggage handling requires ramp agent service round.");
            baggageHandlingSystemSlider.value = 0;
        }
        else
        {
            // enable baggage handling system
            Singleton<AirportController>.Instance.AirportData.baggageHandlingSystemEnabled = true;
            baggageHandlingStatusText.text = "BAGGAGE HANDLING SYSTEM ENABLED";
        }

        // Reloads so that the slider and text match AirportData, whichever branch ran.
        UpdatePanel();
    }

    /// <summary>
    /// The slider can be used only when the ConveyorBeltSystem upgrade is owned. Without it the
    /// slider is locked at 0, and if that changes the value, the handler stores the system as
    /// disabled.
    /// </summary>
    private void SetBaggageHandlingSystemSlider()
    {
        if (Singleton<AirportController>.Instance.AirportData.HasUpgrade(UpgradeCategories.ConveyorBeltSystem))
        {
            baggageHandlingSystemSlider.interactable = true;
            
            if (Singleton<AirportController>.Instance.AirportData.baggageHandlingSystemEnabled == false)
            {
                baggageHandlingSystemSlider.value = 0;
                baggageHandlingStatusText.text = "BAGGAGE HANDLING SYSTEM DISABLED";
            }
            else
            {
                // Enabled baggage handling depends on the service round, so this turns the round
                // slider on. That value change fires UpdateRampAgentServiceRoundSlider, which
                // applies its own ramp-agent check.
                if (rampAgentServiceRoundSlider.value == 0)
                {
                    rampAgentServiceRoundSlider.value = 1;
                }

                baggageHandlingSystemSlider.value = 1;
                baggageHandlingStatusText.text = "BAGGAGE HANDLING SYSTEM ENABLED";
            }
        }
        else
        {
            baggageHandlingSystemSlider.interactable = false;
            baggageHandlingSystemSlider.value = 0;
            baggageHandlingStatusText.text = "BAGGAGE HANDLING SYSTEM NOT UPRGRADED";
        }
    }

    /// <summary>
    /// When no fuel depot exists, only the message is shown and nothing is stored. The UpdatePanel
    /// call then puts the slider back to the stored disabled state.
    /// </summary>
    private void UpdateAvgas100LLRefuelingServiceSlider()
    {
        if (avgas100LLRefuelingSlider.value == 0)
        {
            Singleton<AirportController>.Instance.AirportData.avgas100LLRefuelingServiceEnabled = false;
            avgas100LLRefuelingStatusText.text = "AVGAS100LL REFUELING SERVICE DISABLED";
        }
        else if (!Singleton<AirportController>.Instance.HasFuelDepot())
        {
            DialogPanel.Instance.ShowMessagePanel("Requires an Avgas fuel depot.");
        }
        else
        {
            Singleton<AirportController>.Instance.AirportData.avgas100LLRefuelingServiceEnabled = true;
            avgas100LLRefuelingStatusText.text = "AVGAS100LL REFUELING SERVICE ENABLED";
        }

        UpdatePanel();
    }

    /// <summary>
    /// Locked at 0 without the Avgas100LLFuelServiceUpgrade upgrade. Otherwise the slider follows
    /// the stored flag.
    /// </summary>
    private void SetAvgas100LLRefuelingServiceSlider()
    {
        if (Singleton<AirportController>.Instance.AirportData.HasUpgrade(UpgradeCategories.Avgas100LLFuelServiceUpgrade))
        {
            avgas100LLRefuelingSlider.interactable = true;

            if (Singleton<AirportController>.Instance.AirportData.avgas100LLRefuelingServiceEnabled == false)
            {
                avgas100LLRefuelingSlider.value = 0;
                avgas100LLRefuelingStatusText.text = "AVGAS100LL REFUELING SERVICE DISABLED";
            }
            else
            {
                avgas100LLRefuelingSlider.value = 1;
                avgas100LLRefuelingStatusText.text = "AVGAS100LL REFUELING SERVICE ENABLED";
            }
        }
        else
        {
            avgas100LLRefuelingSlider.interactable = false;
            avgas100LLRefuelingSlider.value = 0;
            avgas100LLRefuelingStatusText.text = "AVGAS100LL REFUELING SERVICE NOT UPRGRADED";
        }
    }

    /// <summary>
    /// Same flow as the Avgas handler. A missing depot shows a message, and the reload returns the
    /// slider to the stored flag.
    /// </summary>
    private void UpdateJetA1RefuelingServiceSlider()
    {
        if (jetA1RefuelingSlider.value == 0)
        {
            Singleton<AirportController>.Instance.AirportData.jetA1RefuelingServiceEnabled = false;
            jetA1RefuelingStatusText.text = "JETA1 REFUELING SERVICE DISABLED";
        }
        else if (!Singleton<AirportController>.Instance.HasFuelDepot())
        {
            DialogPanel.Instance.ShowMessagePanel("Requires a Jet-A1 fuel depot.");
        }
        else
        {
            Singleton<AirportController>.Instance.AirportData.jetA1RefuelingServiceEnabled = true;
            jetA1RefuelingStatusText.text = "JETA1 REFUELING SERVICE ENABLED";
        }

        UpdatePanel();
    }

    /// <summary>
    /// Locked at 0 without the JetA1FuelServiceUpgrade upgrade. Otherwise the slider follows the
    /// stored flag.
    /// </summary>
    private void SetJetA1RefuelingServiceSlider()
    {
        if (Singleton<AirportController>.Instance.AirportData.HasUpgrade(UpgradeCategories.JetA1FuelServiceUpgrade))
        {
            jetA1RefuelingSlider.interactable = true;

            if (Singleton<AirportController>.Instance.AirportData.jetA1RefuelingServiceEnabled == false)
            {
                jetA1RefuelingSlider.value = 0;
                jetA1RefuelingStatusText.text = "JETA1 REFUELING SERVICE DISABLED";
            }
            else
            {
                jetA1RefuelingSlider.value = 1;
                jetA1RefuelingStatusText.text = "JETA1 REFUELING SERVICE ENABLED";
            }
        }
        else
        {
            jetA1RefuelingSlider.interactable = false;
            jetA1RefuelingSlider.value = 0;
            jetA1RefuelingStatusText.text = "JETA1 REFUELING SERVICE NOT UPRGRADED";
        }
    }

    /// <summary>
    /// Fewer than 2 ramp agents rejects the change. Nothing is stored, so the reload moves the
    /// slider back to the stored state.
    /// </summary>
    private void UpdateRampAgentServiceRoundSlider()
    {
        if (rampAgentServiceRoundSlider.value == 0)
        {
            Singleton<AirportController>.Instance.AirportData.rampAgentServiceRoundEnabled = false;
            rampAgentServiceRoundStatusText.text = "RAMP AGENT SERVICE ROUND DISABLED";
        }
        else if (Singleton<AirportController>.Instance.GetEmployeeCountByType(EmployeeType.RampAgent) < 2)
        {
            DialogPanel.Instance.ShowMessagePanel("You need at least 2 ramp agents to service a single flight.");
        }
        else
        {
            Singleton<AirportController>.Instance.AirportData.rampAgentServiceRoundEnabled = true;
            rampAgentServiceRoundStatusText.text = "RAMP AGENT SERVICE ROUND ENABLED";
        }

        UpdatePanel();
    }

    private void SetRampAgentServiceRoundSlider()
    {
        if (Singleton<AirportController>.Instance.AirportData.rampAgentServiceRoundEnabled == false)
        {
            rampAgentServiceRoundSlider.value = 0;
            rampAgentServiceRoundStatusText.text = "RAMP AGENT SERVICE ROUND DISABLED";
        }
        else
        {
            rampAgentServiceRoundSlider.value = 1;
            rampAgentServiceRoundStatusText.text = "RAMP AGENT SERVICE ROUND ENABLED";
        }
    }

    /// <summary>
    /// No prerequisites: 0 disables catering, any other value enables it, and the panel is not
    /// reloaded.
    /// </summary>
    private void UpdateCateringServiceSlider() {
        if (cateringServiceSlider.value == 0) {
            Singleton<AirportController>.Instance.AirportData.cateringServiceEnabled = false;
            cateringServiceStatusText.text = "AIRCRAFT CATERING SERVICE DISABLED";
        }
        else {
            Singleton<AirportController>.Instance.AirportData.cateringServiceEnabled = true;
            cateringServiceStatusText.text = "AIRCRAFT CATERING SERVICE ENABLED";
        }
    }

    private void SetCateringServiceSlider() {
        if (Singleton<AirportController>.Instance.AirportData.cateringServiceEnabled == false) {
            cateringServiceSlider.value = 0;
            cateringServiceStatusText.text = "AIRCRAFT CATERING SERVICE DISABLED";
        }
        else {
            cateringServiceSlider.value = 1;
            cateringServiceStatusText.text = "AIRCRAFT CATERING SERVICE ENABLED";
        }
    }

    /// <summary>
    /// No prerequisites: 0 disables cleaning, any other value enables it.
    /// </summary>
    private void UpdateCleaningServiceSlider() {
        if (cleaningServiceSlider.value == 0) {
            Singleton<AirportController>.Instance.AirportData.cleaningServiceEnabled = false;
            cleaningServiceStatusText.text = "AIRCRAFT CLEANING SERVICE DISABLED";
        }
        else {
            Singleton<AirportController>.Instance.AirportData.cleaningServiceEnabled = true;
            cleaningServiceStatusText.text = "AIRCRAFT CLEANING SERVICE ENABLED";
        }
    }

    private void SetCleaningServiceSlider() {
        if (Singleton<AirportController>.Instance.AirportData.cleaningServiceEnabled == false) {
            cleaningServiceSlider.value = 0;
            cleaningServiceStatusText.text = "AIRCRAFT CLEANING SERVICE DISABLED";
        }
        else {
            cleaningServiceSlider.value = 1;
            cleaningServiceStatusText.text = "AIRCRAFT CLEANING SERVICE ENABLED";
        }
    }

    /// <summary>
    /// No prerequisites: 0 disables de-icing, any other value enables it.
    /// </summary>
    private void UpdateDeIcingServiceSlider() {
        if (deIcingServiceSlider.value == 0) {
            Singleton<AirportController>.Instance.AirportData.deIcingServiceEnabled = false;
            deIcingServiceStatusText.text = "DE-ICING HANDLING SYSTEM DISABLED";
        }
        else {
            Singleton<AirportController>.Instance.AirportData.deIcingServiceEnabled = true;
            deIcingServiceStatusText.text = "DE-ICING HANDLING SYSTEM ENABLED";
        }
    }

    private void SetDeIcingServiceSlider() {
        if (Singleton<AirportController>.Instance.AirportData.deIcingServiceEnabled == false) {
            deIcingServiceSlider.value = 0;
            deIcingServiceStatusText.text = "DE-ICING HANDLING SYSTEM DISABLED";
        }
        else {
            deIcingServiceSlider.value = 1;
            deIcingServiceStatusText.text = "DE-ICING HANDLING SYSTEM ENABLED";
        }
    }
}
