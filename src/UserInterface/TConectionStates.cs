namespace UserInterface
{
    /// <summary>
    /// Whether a DigitalTimer has answered the info request on the open serial port.
    /// </summary>
    internal enum TConectionStates
    {
        ctDigitalTimerNotConected,
        ctDigitalTimerConected
    }
}
