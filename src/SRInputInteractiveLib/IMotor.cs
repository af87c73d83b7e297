namespace SRInputInteractiveLib
{
    /// <summary>
    /// A constraint on how an object moves.
    /// </summary>
    public interface IMotor
    {
    }

    /// <summary>
    /// A tool that works out how fast an object moves.
    /// </summary>
    public interface IMotorSpeedCalculator
    {
    }
}
