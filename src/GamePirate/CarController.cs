using UnityEngine;


namespace GamePirate {
enum CarDriveType
{
    FrontWheelDrive,
    RearWheelDrive,
    FourWheelDrive
}

enum STATESAIL
{
LOW_SAIL,
FAST_SAIL
}

enum SpeedType
{
    MPH,
    KPH
}

/// <summary>
/// Casting a cloth type to int gives 10, 20 or 30.
/// </summary>
enum TYPE_SAIL
{
LOW_CLOTH=10,
NORMAL_CLOTH=20,
HIGH_CLOTH=30	
}
}
