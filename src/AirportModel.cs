/*
 * Serializable airport state: the overview's switches, the tarmac light hours and the bought
 * upgrades; HasUpgrade only tests presence, so an upgrade added twice still counts once.
 */
using System;
using System.Collections.Generic;
using Enums;

[Serializable]
public class AirportModel
{
    public bool airportStatus;
    public bool closeAllSecurity;
    /// <summary>
    /// Whole hours; the tests set 19 and 6 and expect 19:00 and 6:00.
    /// </summary>
    public int tarmacLightsOnTimeHour;
    public int tarmacLightsOffTimeHour;
    public bool alwaysAcceptGA;
    public bool baggageHandlingSystemEnabled;
    public bool avgas100LLRefuelingServiceEnabled;
    public bool jetA1RefuelingServiceEnabled;
    public bool rampAgentServiceRoundEnabled;
    public bool cateringServiceEnabled;
    public bool cleaningServiceEnabled;
    public bool deIcingServiceEnabled;

    public List<UpgradeCategories> upgrades = new List<UpgradeCategories>();

    public bool HasUpgrade(UpgradeCategories upgradeCategory)
    {
        return upgrades.Contains(upgradeCategory);
    }
}
