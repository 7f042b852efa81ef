/*
 * Enumerations the scripts and tests share; their declared order matters where values are cast
 * from indexes, as the tests do with IconType.
 */
namespace Enums
{
    public enum IconType
    {
        TimeIcon,
        BathroomIcon,
        RestaurantIcon,
        RestingIcon,
        ShoppingIcon,
        DepartureIcon,
        SecurityIcon,
        BaggageIcon,
        Confused,
        SecurityExitIcon
    }

    public enum FoundationType
    {
        Grass,
        Asphalt
    }

    public enum BusinessClass
    {
        Cheap,
        Small,
        Medium,
        Large,
        Exclusive
    }

    /// <summary>
    /// Run's hire parses these names ignoring case, e.g. rampagent.
    /// </summary>
    public enum EmployeeType
    {
        RampAgent,
        AirportStaff,
        Security
    }

    public enum UpgradeCategories
    {
        ConveyorBeltSystem,
        Avgas100LLFuelServiceUpgrade,
        JetA1FuelServiceUpgrade
    }

    public enum ServiceVehicleActivity
    {
        Idle,
        GoToAirport,
        PerformJobTask
    }

    public enum ServiceVehicleAction
    {
    }
}
