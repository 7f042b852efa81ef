/*
 * Base for vehicle data: subclasses give their routing limits, Initialize sets a fresh GUID
 * reference ID and ResetVehicleModel clears it.
 */
using System;

[Serializable]
public abstract class VehicleModel
{
	public string referenceID = string.Empty;

	public abstract bool IsAllowedToDivertToRandomPath { get; }

	public abstract bool HasRequiredFinalDestination { get; }

	public abstract int MaximumRandomDiversionRange { get; }

	protected void Initialize()
	{
		referenceID = Guid.NewGuid().ToString();
	}

	protected void ResetVehicleModel()
	{
		referenceID = string.Empty;
	}
}
