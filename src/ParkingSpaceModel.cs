/*
 * A serializable model type with no members of its own.
 */
using System;

[Serializable]
public class ParkingSpaceModel
{
}
