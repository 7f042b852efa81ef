/*
 * Extends VehicleModel with a service vehicle's serializable task state: its current and last
 * failed activity, the reference IDs it works against, and a list of pending actions. The route
 * overrides depend on currentActivity, and ResetServiceVehicleModel clears this state before
 * running the base reset.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ServiceVehicleModel : VehicleModel
{
	public Enums.ServiceVehicleActivity currentActivity;

	public string currentJobTaskReferenceID = string.Empty;
	public string currentDeliveryReferenceID = string.Empty;
	public string currentCheckPointReferenceID = string.Empty;
	public string currentVehicleDepotReferenceID = string.Empty;
	public string currentFuelDepotReferenceID = string.Empty;
	public string currentCargoBayReferenceID = string.Empty;

	public Enums.ServiceVehicleActivity recentFailedActivity;

	public List<Enums.ServiceVehicleAction> currentActionDescriptionList;
	public int currentJobTaskObjectReferenceIDIndex;

	public ParkingSpaceModel currentParkingSpace;

	public bool hasClearedCheckPoint;

	/// <summary>
	/// GoToAirport alone turns off random diversion and the required final destination; every other
	/// activity keeps both on.
	/// </summary>
	public override bool IsAllowedToDivertToRandomPath
	{
		get
		{
			return currentActivity != Enums.ServiceVehicleActivity.GoToAirport;
		}
	}

	public override bool HasRequiredFinalDestination
	{
		get
		{
			return currentActivity != Enums.ServiceVehicleActivity.GoToAirport;
		}
	}

	public override int MaximumRandomDiversionRange
	{
		get
		{
			// Only PerformJobTask allows a diversion of up to 20; every other activity,
			// GoToAirport included, gets 0.
			if (currentActivity == Enums.ServiceVehicleActivity.PerformJobTask)
			{
				return 20;
			}
			else
			{
				return 0;
			}
		}
	}

	protected void Initialize()
	{
		base.Initialize();

		// Only the list, IDs and index are set here; currentActivity, recentFailedActivity,
		// currentParkingSpace and hasClearedCheckPoint keep their values.
		currentActionDescriptionList = new List<Enums.ServiceVehicleAction>();

		currentJobTaskReferenceID = string.Empty;
		currentJobTaskObjectReferenceIDIndex = 0;
		currentDeliveryReferenceID = string.Empty;

		currentCheckPointReferenceID = string.Empty;
		currentVehicleDepotReferenceID = string.Empty;
		currentFuelDepotReferenceID = string.Empty;
		currentCargoBayReferenceID = string.Empty;
	}

	protected void ResetServiceVehicleModel()
	{
		currentActivity = Enums.ServiceVehicleActivity.Idle;
		recentFailedActivity = Enums.ServiceVehicleActivity.Idle;

		// The list is set to null rather than emptied, so Initialize must run again before any
		// action is added.
		currentActionDescriptionList = null;
		currentJobTaskReferenceID = string.Empty;
		currentJobTaskObjectReferenceIDIndex = 0;
		currentDeliveryReferenceID = string.Empty;

		currentCheckPointReferenceID = string.Empty;
		currentVehicleDepotReferenceID = string.Empty;
		currentFuelDepotReferenceID = string.Empty;
		currentCargoBayReferenceID = string.Empty;

		currentParkingSpace = null;

		hasClearedCheckPoint = false;

		ResetVehicleModel();
	}
}
