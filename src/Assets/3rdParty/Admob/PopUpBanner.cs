/*
 * Declares two enumerations: fade-in and fade-out modes, some tied to a collision, and axis
 * combinations for random movement.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public enum FadeInOutStatus
{
    In,
    Out,
    InOut,
    In_OutAfterCollision,
    InAfterCollision,
    OutAfterCollision,
    InOutAfterCollision
}

public enum RandomMoveCoordinates
{
    None,
    XY,
    XZ,
    YZ,
    XYZ
}
