/// <summary>
/// The inputs a tutorial stage waits for.
/// </summary>
public enum TrainingInput
{
    JoystickMovement,
    EagleEye,
    Dodge
}
