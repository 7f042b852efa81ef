/*
 * Holds the airport's staff, fuel depots and model; the panel scripts reach it through the
 * Instance that Singleton's Awake sets, and GameScene's commands add to its lists directly.
 */
using System.Collections.Generic;
using Enums;

public class AirportController : Singleton<AirportController>
{
    public AirportModel AirportData = new AirportModel();

    public List<EmployeeType> employees = new List<EmployeeType>();
    public List<string> fuelDepotReferenceIDs = new List<string>();

    public int GetEmployeeCountByType(EmployeeType employeeType)
    {
        int count = 0;

        foreach (EmployeeType employee in employees)
        {
            if (employee == employeeType)
            {
                count++;
            }
        }

        return count;
    }

    public bool HasFuelDepot()
    {
        return fuelDepotReferenceIDs.Count > 0;
    }

    public void OpenCloseAllSecurityCheckpoints(bool open)
    {
        // Stored inverted: passing open as true clears closeAllSecurity.
        AirportData.closeAllSecurity = !open;
    }
}
