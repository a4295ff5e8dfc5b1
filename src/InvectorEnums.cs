/// <summary>
/// Global enumerations for animation rig type, the limbs a hitbox uses, controller button names and
/// third-person camera modes.
/// </summary>
public enum AnimationType
{
    Humanoid,
    Generic
}

public enum HitboxFrom
{
    LeftArm,
    RightArm,
    BothArms,
    LeftLeg,
    RightLeg,
    BothLegs
}

public enum InputName
{
    A,
    B,
    X,
    Y,
    RB,
    LB,
    RT,
    LT,
    LeftStickClick,
    RightStickClick,
    Start,
    Back
}

public enum TPCameraMode
{
    FreeDirectional,
    FixedAngle,
    FixedPoint
}
