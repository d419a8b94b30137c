/*
 * Numbers the virtual UART message kinds as request and results pairs.
 */
namespace VirtualUartInterface
{
    internal enum TVirtualUartMessage
    {
        /// <summary>
        /// Starting at 1 makes each request odd and its results even, ending at 10.
        /// </summary>
        msgDigitalTimerInfoRequest = 1,
        msgDigitalTimerInfoResults,

        msgMemoryMeasurementsRequest,
        msgMemoryMeasurementsResults,

        msgFuncConfigRequest,
        msgFuncConfigResults,

        msgDigitalTimerStatusRequest,
        msgDigitalTimerStatusResults,

        msgMemoryConfigRequest,
        msgMemoryConfigResults
    }
}
