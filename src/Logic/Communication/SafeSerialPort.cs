using System.IO.Ports;

namespace TCSConfigurator.Logic.Communication
{
    /// <summary>
    /// The serial port the unit is reached through; everything beyond construction is SerialPort's own.
    /// </summary>
    public class SafeSerialPort : SerialPort
    {
        public SafeSerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
            : base(portName, baudRate, parity, dataBits, stopBits)
        {
        }
    }
}
