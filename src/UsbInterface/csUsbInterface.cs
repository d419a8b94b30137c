/*
 * Holds an internal static initialization method whose body is empty.
 */
namespace UsbInterface
{
    using System.Windows.Forms;

    using UsbInterface;

    internal class csUsbInterface
    {
        public static void UsbInterface_Inicializa()
        { }
    }
}
