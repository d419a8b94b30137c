namespace UsbInterface
{
}
