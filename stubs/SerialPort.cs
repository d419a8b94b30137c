// Stand-in for System.IO.Ports.SerialPort, compiled into the program only off Windows (on Windows
// the real class is used). Under Mono on Linux the real class throws NotImplementedException on
// ReceivedBytesThreshold, which InitializeComponent sets, and never raises DataReceived. This one
// has only the members MainWindow calls and does the real byte I/O on the port's device file.
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace System.IO.Ports
{
	public class SerialPort : Component
	{
		private readonly Queue<byte> receivedBytes = new Queue<byte>();
		private volatile FileStream portStream;

		public SerialPort(IContainer container)
		{
			container.Add(this);
		}

		public string PortName { get; set; }
		public int BaudRate { get; set; }
		public int ReceivedBytesThreshold { get; set; } = 1;
		public bool IsOpen { get { return portStream != null; } }

		public event SerialDataReceivedEventHandler DataReceived;

		/// <summary>
		/// USB virtual UARTs only: /dev/ttyS* is the machine's own console on these machines.
		/// </summary>
		public static string[] GetPortNames()
		{
			List<string> names = new List<string>(Directory.GetFiles("/dev", "ttyACM*"));
			names.AddRange(Directory.GetFiles("/dev", "ttyUSB*"));
			return names.ToArray();
		}

		public void Open()
		{
			if (IsOpen)
				throw new InvalidOperationException("The port is already open.");
			FileStream opened = new FileStream(PortName, FileMode.Open, FileAccess.ReadWrite);
			portStream = opened;
			Thread reader = new Thread(() => ReadPort(opened));
			reader.IsBackground = true;
			reader.Start();
		}

		/// <summary>
		/// Queues what arrives and raises DataReceived while enough bytes wait. When the device end
		/// goes away the read ends or fails, and the port is closed so that it can be opened again.
		/// </summary>
		private void ReadPort(FileStream opened)
		{
			byte[] chunk = new byte[256];
			try
			{
				int count;
				while ((count = opened.Read(chunk, 0, chunk.Length)) > 0 && portStream == opened)
				{
					lock (receivedBytes)
						for (int i = 0; i < count; i++)
							receivedBytes.Enqueue(chunk[i]);
					while (portStream == opened && DataReceived != null && BytesToRead() >= ReceivedBytesThreshold)
						DataReceived(this, null);	// the args' constructor is internal; MainWindow does not read them
				}
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			if (portStream == opened)
				Close();
		}

		private int BytesToRead()
		{
			lock (receivedBytes)
				return receivedBytes.Count;
		}

		public int Read(byte[] buffer, int offset, int count)
		{
			int read = 0;
			lock (receivedBytes)
				while (read < count && receivedBytes.Count > 0)
					buffer[offset + read++] = receivedBytes.Dequeue();
			return read;
		}

		public void DiscardInBuffer()
		{
			lock (receivedBytes)
				receivedBytes.Clear();
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			portStream.Write(buffer, offset, count);
			portStream.Flush();
		}

		public void Close()
		{
			FileStream closing = portStream;
			portStream = null;
			DiscardInBuffer();
			if (closing != null)
				closing.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}
	}
}
