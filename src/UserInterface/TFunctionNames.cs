namespace UserInterface
{
    /// <summary>
    /// The device's state codes, as sent in byte 3 of the status, config and memory-config replies.
    /// </summary>
    internal enum TFunctionNames
    {
        stInitMsgState,
        stStandbyState,
        stFunc1State,
        stFunc2State,
        stFunc3State
    }
}
