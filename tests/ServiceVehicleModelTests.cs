/*
 * Tests ServiceVehicleModel through a nested subclass that exposes its protected setup and reset
 * methods. They check the route rules each activity gives, that Initialize blanks job state and
 * draws a fresh GUID reference ID on every call, and that reset returns the vehicle to Idle with
 * its fields cleared.
 */
using System;
using System.Collections.Generic;
using Enums;
using Xunit;

public class ServiceVehicleModelTests
{
    // Initialize and ResetServiceVehicleModel are protected.
    private class ServiceVehicle : ServiceVehicleModel
    {
        public void CallInitialize() => Initialize();

        public void CallReset() => ResetServiceVehicleModel();
    }

    /// <summary>
    /// Each row gives an activity, whether random diversion is allowed, whether a final destination
    /// is required, and the maximum diversion range; for example, PerformJobTask allows diversion
    /// up to 20.
    /// </summary>
    [Theory]
    [InlineData(ServiceVehicleActivity.GoToAirport, false, false, 0)]
    [InlineData(ServiceVehicleActivity.PerformJobTask, true, true, 20)]
    [InlineData(ServiceVehicleActivity.Idle, true, true, 0)]
    public void RouteRulesFollowTheActivity(ServiceVehicleActivity activity, bool mayDivert, bool hasFinalDestination, int range)
    {
        ServiceVehicle vehicle = new ServiceVehicle { currentActivity = activity };

        Assert.Equal(mayDivert, vehicle.IsAllowedToDivertToRandomPath);
        Assert.Equal(hasFinalDestination, vehicle.HasRequiredFinalDestination);
        Assert.Equal(range, vehicle.MaximumRandomDiversionRange);
    }

    [Fact]
    public void InitializeGivesANewReferenceIDAndBlankState()
    {
        // These fields start with non-default values, so the assertions show that Initialize
        // overwrites them.
        ServiceVehicle vehicle = new ServiceVehicle { currentJobTaskReferenceID = "job", currentFuelDepotReferenceID = "depot", currentJobTaskObjectReferenceIDIndex = 3 };

        vehicle.CallInitialize();
        string firstReferenceID = vehicle.referenceID;
        // The second call is compared with the first ID, so this proves each call makes a new ID
        // rather than keeping the existing one.
        vehicle.CallInitialize();

        Assert.Empty(vehicle.currentActionDescriptionList);
        Assert.Equal(string.Empty, vehicle.currentJobTaskReferenceID);
        Assert.Equal(string.Empty, vehicle.currentFuelDepotReferenceID);
        Assert.Equal(0, vehicle.currentJobTaskObjectReferenceIDIndex);
        Assert.True(Guid.TryParse(vehicle.referenceID, out _));
        Assert.NotEqual(firstReferenceID, vehicle.referenceID);
    }

    [Fact]
    public void ResetReturnsTheVehicleToIdleAndClearsIt()
    {
        ServiceVehicle vehicle = new ServiceVehicle();
        // Initialize runs first so that reset is seen clearing a populated GUID and an existing
        // action list.
        vehicle.CallInitialize();
        vehicle.currentActivity = ServiceVehicleActivity.PerformJobTask;
        vehicle.recentFailedActivity = ServiceVehicleActivity.GoToAirport;
        vehicle.currentCheckPointReferenceID = "checkpoint";
        vehicle.currentCargoBayReferenceID = "cargo bay";
        vehicle.currentParkingSpace = new ParkingSpaceModel();
        vehicle.hasClearedCheckPoint = true;

        vehicle.CallReset();

        Assert.Equal(ServiceVehicleActivity.Idle, vehicle.currentActivity);
        Assert.Equal(ServiceVehicleActivity.Idle, vehicle.recentFailedActivity);
        // Reset leaves the list null, while Initialize leaves it empty.
        Assert.Null(vehicle.currentActionDescriptionList);
        Assert.Equal(string.Empty, vehicle.currentCheckPointReferenceID);
        Assert.Equal(string.Empty, vehicle.currentCargoBayReferenceID);
        Assert.Null(vehicle.currentParkingSpace);
        Assert.False(vehicle.hasClearedCheckPoint);
        Assert.Equal(string.Empty, vehicle.referenceID);
    }
}
