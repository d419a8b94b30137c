/*
 * Tests MainWindow through a shown form. Private members are reached by reflection and public ones
 * directly, and the Windows Forms message loop is pumped by hand. SetUp fixes the culture and
 * starts a timer that closes every other open form. TearDown unplugs the device, waits until the
 * port link is gone and the window's port is closed, and only then closes the window. The
 * device-facing tests either launch the shell script with the state file, or open a socat
 * pseudo-terminal pair and answer requests from its host end themselves. The remaining tests call
 * the window's reply handlers directly with frames built by Frame.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NUnit.Framework;

namespace DigitalTimerDataAquisition.Tests
{
	/// <summary>
	/// Drives a shown MainWindow. The tests that talk to the device run against the device stand-in
	/// (stubs/digitaltimer.sh) with this folder's state file; the others feed reply frames to the
	/// window's own handlers.
	/// </summary>
	[TestFixture]
	public class MainWindowTests
	{
		/// <summary>
		/// Two levels above the test assembly's folder. The state file digitaltimer-test.txt is
		/// looked up here, and the script path ../../stubs/digitaltimer.sh is resolved from here.
		/// </summary>
		static readonly string testFolder = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(MainWindowTests).Assembly.CodeBase).LocalPath), "../.."));
		/// <summary>
		/// Whether this link exists is how PlugDevice and TearDown tell if a device is plugged.
		/// </summary>
		const string devicePort = "/dev/ttyACM0";
		/// <summary>
		/// The pty end the test itself reads requests from and writes replies to.
		/// </summary>
		const string hostEnd = "/tmp/digitaltimer-host";

		MainWindow window;
		Process device;
		System.Windows.Forms.Timer boxCloser;
		/// <summary>
		/// Forms closed by CloseMessageBoxes, reset in each SetUp so that a count such as zero
		/// boxes applies to one test only.
		/// </summary>
		int messageBoxes;

		[SetUp]
		public void SetUp()
		{
			// Fixed so that texts with decimal points, such as "8.50 V" and "1.523456", match the
			// asserted strings.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			messageBoxes = 0;
			// A Forms timer ticks only while messages are pumped, including inside a modal box's
			// own loop, which is what lets it close that box.
			boxCloser = new System.Windows.Forms.Timer { Interval = 100 };
			boxCloser.Tick += CloseMessageBoxes;
			boxCloser.Start();
		}

		/// <summary>The device is unplugged first, so that the window handles what it has received before it closes.</summary>
		[TearDown]
		public void TearDown()
		{
			// Killing the device first lets the window see the link vanish and close its port
			// while the test still pumps messages.
			if (device != null && !device.HasExited)
				UnplugDevice();
			// Fails if, within 5 s, the link still exists or a live window keeps its port open.
			Assert.IsTrue(WaitFor(() => !File.Exists(devicePort) && (window == null || !PortIsOpen()), 5000), "device still plugged");
			if (window != null && !window.IsDisposed)
				window.Close();
			boxCloser.Dispose();
		}

		#region Helpers
		/// <summary>
		/// Polls every 10 ms and pumps the message loop in between, so window timers and handlers
		/// run on this thread. It returns the condition's final value, so one that turns true right
		/// at the deadline still passes. WaitFor(() =&gt; false, 1000) is a plain one-second pump.
		/// </summary>
		static bool WaitFor(Func<bool> condition, int milliseconds)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition() && watch.ElapsedMilliseconds < milliseconds)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return condition();
		}

		void PlugDevice(string fileName, string arguments)
		{
			device = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false });
			// The process counts as plugged only once the port link appears, within 10 s.
			Assert.IsTrue(WaitFor(() => File.Exists(devicePort), 10000), "device not plugged");
		}

		/// <summary>The test plays the device on the other end of a pseudo-terminal pair.</summary>
		FileStream PlugTestDevice()
		{
			// Links one pty to the device path and the other to hostEnd. Both are raw with echo
			// off, so bytes pass unchanged and nothing written comes back.
			PlugDevice("socat", "pty,link=" + devicePort + ",raw,echo=0 pty,link=" + hostEnd + ",raw,echo=0");
			Assert.IsTrue(WaitFor(() => File.Exists(hostEnd), 5000));
			// A buffer size of 1 keeps reads and writes on the host end from waiting in a
			// FileStream buffer.
			return new FileStream(hostEnd, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
		}

		static void Send(FileStream host, byte[] bytes)
		{
			host.Write(bytes, 0, bytes.Length);
			host.Flush();
		}

		/// <summary>The modal boxes would stop the test: each one is counted and closed.</summary>
		void CloseMessageBoxes(object sender, EventArgs e)
		{
			// ToArray takes a snapshot because closing a form changes Application.OpenForms. Every
			// open form other than the window counts as a box.
			foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form != window).ToArray())
			{
				messageBoxes++;
				box.Close();
			}
		}

		/// <summary>SIGTERM, so that socat removes the port's link.</summary>
		void UnplugDevice()
		{
			// Waits for the kill command itself, then up to 5 s for the device process to exit.
			Process.Start("kill", device.Id.ToString()).WaitForExit();
			device.WaitForExit(5000);
		}

		void ShowWindow()
		{
			window = new MainWindow();
			window.Show();
			// Handles the messages queued by showing before the test inspects the window.
			Application.DoEvents();
		}

		void ShowConnectedWindow()
		{
			// The state file passed to the script decides the versions, voltage, functions and
			// stored times the connected tests assert.
			PlugDevice(Path.Combine(testFolder, "../../stubs/digitaltimer.sh"), Path.Combine(testFolder, "digitaltimer-test.txt"));
			ShowWindow();
			Assert.IsTrue(WaitFor(() => StatusText() == "DigitalTimer conectado !", 10000), "not connected");
		}

		T Field<T>(string name)
		{
			// A wrong field name makes GetField return null, and the GetValue call then throws.
			return (T)typeof(MainWindow).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
		}

		bool PortIsOpen()
		{
			// The port is read as a plain Component, and IsOpen through reflection, so the test
			// needs no reference to the port's own type.
			Component port = Field<Component>("serialPort1");
			return (bool)port.GetType().GetProperty("IsOpen").GetValue(port, null);
		}

		string StatusText()
		{
			return Field<ToolStripStatusLabel>("statusBarDigitalTimerUSBStatus").Text;
		}

		/// <summary>Status bar, device boxes and buttons as the window shows them with no device.</summary>
		void AssertDisconnectedState()
		{
			Assert.AreEqual("DigitalTimer não conectado !", StatusText());
			Assert.AreEqual("- - -", window.tbHardVersion.Text);
			Assert.AreEqual("-,-- V", window.tbBobinVoltage.Text);
			Assert.AreEqual("--", window.tbSensorNumber.Text);
			Assert.IsFalse(window.buttonReadMeasures.Enabled);
			Assert.IsFalse(window.buttonChangeFunction.Enabled);
		}

		int Logged(string text)
		{
			// Matches on the text after a space at the line's end, so whatever the window puts
			// before each message is ignored.
			return window.aplicationMessages.Items.Cast<string>().Count(line => line.EndsWith(" " + text));
		}

		string Time(int row)
		{
			// Column 1 holds the time; Convert.ToString turns a null cell into an empty string.
			return Convert.ToString(window.dgAquisitions.Rows[row].Cells[1].Value);
		}

		ToolStripItem FileMenu(string text)
		{
			// The first item of the main strip is taken as the file menu. Single throws unless
			// exactly one entry has the text.
			return ((ToolStripMenuItem)window.MainMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == text);
		}

		/// <summary>A 10-byte reply frame: 24, 08, the reply code and the data bytes from byte 3.</summary>
		static byte[] Frame(params byte[] codeAndData)
		{
			byte[] frame = new byte[10];
			frame[0] = 0x24;
			frame[1] = 0x08;
			// Up to seven bytes land at positions 2 to 8, and unused ones stay 0. For example,
			// Frame(0x02, 1, 10, 2, 0) gives 24 08 02 01 0A 02 00 00 00 0A.
			codeAndData.CopyTo(frame, 2);
			frame[9] = 0x0A;
			return frame;
		}

		/// <summary>F1 with config Btn, then a memory config of F1/Btn with frames 0..last, each at idx seconds.</summary>
		void ReceiveF1Measures(byte last)
		{
			// Config reply for state 2, with bytes 5 and 6 set to 1 and 3, which the tests read
			// back as Btn and 3.
			window.Dispositivo_ProcessConfigMessage(Frame(0x06, 2, 0, 1, 3));
			// Memory config for state 2, config 1 and last frame index last, so last + 1 measure
			// frames follow.
			window.Dispositivo_ProcessMeasuresConfigMessage(Frame(0x0A, 2, 1, last));
			// The four time bytes, high byte first, give idx × 1000000 us. For idx 2 they are 00
			// 1E 84 80 = 2000000 us, shown as 2.000000.
			for (byte idx = 0; idx <= last; idx++)
				window.Dispositivo_ProcessMeasuresMessage(Frame(0x04, idx, 0, (byte)(idx * 0x0F), (byte)(idx * 0x42), (byte)(idx * 0x40)));
		}
		#endregion

		#region Features
		[Test]
		public void Start_ShowsDisconnectedState()
		{
			ShowWindow();
			Assert.AreEqual(1, Logged("Sistema inicializado"));
			AssertDisconnectedState();
		}

		[Test]
		public void Connect_ShowsVersionsAndStartsPolling()
		{
			ShowConnectedWindow();
			// Bytes 3 and 4 of the info reply show as major.minor.
			Assert.AreEqual("1.10", window.tbHardVersion.Text);
			Assert.AreEqual("2.0", window.tbFirmVersion.Text);
			Assert.AreEqual(1, Logged("DigitalTimer foi conectado"));
			Assert.IsTrue(window.timerReadUsbData.Enabled);
		}

		[Test]
		public void Connect_DeviceAnsweringLate_AsksAgainOnOpenPort()
		{
			using (FileStream host = PlugTestDevice())
			{
				ShowWindow();
				Assert.IsTrue(WaitFor(PortIsOpen, 5000));
				byte[] request = new byte[4];
				// The first info request is read and left unanswered, so the window has to send it
				// again on the same open port.
				Assert.AreEqual(4, host.Read(request, 0, 4));	// left unanswered
				Task<int> next = host.ReadAsync(request, 0, 4);
				Assert.IsTrue(WaitFor(() => next.IsCompleted, 3000), "info not asked again");
				Assert.AreEqual(new byte[] { 0x23, 0x03, 0x01, 0x0A }, request);
				Send(host, Frame(0x02, 1, 10, 2, 0));
				Assert.IsTrue(WaitFor(() => StatusText() == "DigitalTimer conectado !", 5000));
				Assert.AreEqual(0, messageBoxes);
				// The repeated attempt leaves a single entry in the port list.
				Assert.AreEqual(1, Field<ComboBox>("cbSerialPortsList").Items.Count);
			}
		}

		[Test]
		public void StatusPolling_ShowsVoltageSensorsAndCoil()
		{
			ShowConnectedWindow();
			Assert.IsTrue(WaitFor(() => window.tbBobinStateText.Text == "ON", 5000));
			Assert.AreEqual("8.50 V", window.tbBobinVoltage.Text);
			Assert.AreEqual("2", window.tbSensorNumber.Text);
			Assert.AreEqual(System.Drawing.Color.Lime, window.tbBobinStateText.ForeColor);
		}

		[Test]
		public void ActiveFunction_ReadsStoredMeasures()
		{
			ShowConnectedWindow();
			Assert.IsTrue(WaitFor(() => Logged("Leitura de Medidas finalizada !") == 1, 5000));
			Assert.AreEqual("F1", window.tbFunctionName.Text);
			Assert.AreEqual("Btn", window.tbConfig1.Text);
			Assert.AreEqual("3", window.tbConfig2.Text);
			Assert.IsTrue(window.buttonReadMeasures.Enabled);
			// Stored microseconds are shown as seconds with six decimals.
			Assert.AreEqual(new[] { "0.000000", "1.000000", "1.523456", "2.000001" }, Enumerable.Range(0, 4).Select(Time).ToArray());
			Assert.IsTrue(window.buttonSaveMeasures.Enabled);
		}

		[Test]
		public void ReadMeasures_ReadsStoredMeasuresAgain()
		{
			ShowConnectedWindow();
			Assert.IsTrue(WaitFor(() => Logged("Leitura de Medidas finalizada !") == 1, 5000));
			window.buttonReadMeasures.PerformClick();
			Assert.IsTrue(WaitFor(() => Logged("Leitura de Medidas finalizada !") == 2, 5000));
			Assert.AreEqual("Btn", window.tbMemoryConfig1.Text);
			Assert.AreEqual("3", window.tbMemoryConfig2.Text);
			Assert.AreEqual(5, window.dgAquisitions.RowCount);	// frames 0..3 and the grid's new row
			Assert.AreEqual("2.000001", Time(3));
			// After frames 0 to 3 the bar reads 3, the last index from the memory config.
			Assert.AreEqual(3, Field<ProgressBar>("progressBar").Value);
		}

		[Test]
		public void ChangeFunction_MovesToNextFunction()
		{
			ShowConnectedWindow();
			Assert.IsTrue(WaitFor(() => Logged("Leitura de Medidas finalizada !") == 1, 5000));
			window.buttonChangeFunction.PerformClick();
			Assert.IsTrue(WaitFor(() => Logged("Função sem medidas armazenadas !") == 1, 5000));
			Assert.AreEqual("F2", window.tbFunctionName.Text);
			Assert.AreEqual("Bar", window.tbConfig1.Text);
			Assert.AreEqual("2", window.tbConfig2.Text);
		}

		[Test]
		public void Save_WritesFunctionParametersAndMeasures()
		{
			ShowWindow();
			ReceiveF1Measures(2);
			string fileName = Path.GetTempFileName();
			SaveFileDialog saveFileDialog = Field<SaveFileDialog>("saveFileDialog");
			saveFileDialog.FileName = fileName;
			// Calls the protected OnFileOk directly, so the window's save handling runs without
			// showing a modal dialog.
			typeof(FileDialog).GetMethod("OnFileOk", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(saveFileDialog, new object[] { new CancelEventArgs() });

			string[] lines = File.ReadAllLines(fileName);
			File.Delete(fileName);
			StringAssert.StartsWith("Funcao:;F1;" + DateTime.Now.ToShortDateString() + ";", lines[0]);
			// The times 0, 1000000 and 2000000 us are written as seconds with six decimals after
			// each frame index.
			Assert.AreEqual(new[] { "Parametros:;Btn;2;", "Medida;Tempo", "0;0.000000", "1;1.000000", "2;2.000000" }, lines.Skip(1).ToArray());
			Assert.AreEqual(1, Logged("Medidas Salvas !"));
		}

		[Test]
		public void Clear_EmptiesMeasuresAndDisablesSave()
		{
			ShowWindow();
			ReceiveF1Measures(1);
			Assert.IsTrue(window.buttonSaveMeasures.Enabled);
			FileMenu("Limpar Medidas ...").PerformClick();
			Assert.AreEqual(1, window.dgAquisitions.RowCount);
			Assert.AreEqual(0, Field<ProgressBar>("progressBar").Value);
			Assert.IsFalse(window.buttonSaveMeasures.Enabled);
			Assert.AreEqual("- - -", window.tbMemoryConfig1.Text);
			Assert.AreEqual("- - -", window.tbFunctionName.Text);
			Assert.AreEqual(1, Logged("Medidas Apagadas !"));
		}

		[Test]
		public void Exit_ClosesPortAndWindow()
		{
			ShowConnectedWindow();
			window.buttonCloseWindow.PerformClick();
			Assert.IsFalse(PortIsOpen());
			Assert.IsTrue(window.IsDisposed);
		}

		[Test]
		public void Unplug_ReturnsToDisconnectedState()
		{
			ShowConnectedWindow();
			UnplugDevice();
			Assert.IsTrue(WaitFor(() => Logged("DigitalTimer foi desconectado") == 1, 5000));
			AssertDisconnectedState();
		}

		[Test]
		public void StalledTransfer_ResetsProgressAndDisconnects()
		{
			using (FileStream host = PlugTestDevice())
			{
				ShowWindow();
				Assert.IsTrue(WaitFor(PortIsOpen, 5000));
				Send(host, Frame(0x02, 1, 10, 2, 0));
				Assert.IsTrue(WaitFor(() => StatusText() == "DigitalTimer conectado !", 5000));
				window.timerSystem.Enabled = false;	// no reconnection before the port is checked
				window.Dispositivo_ProcessMeasuresConfigMessage(Frame(0x0A, 2, 1, 3));
				window.Dispositivo_ProcessMeasuresMessage(Frame(0x04, 0, 0, 0, 0, 0));
				// One frame of the announced 0 to 3 has arrived. No more follow, and the window
				// must give up, reset the bar to 0 and close the port.
				Assert.AreEqual(1, Field<ProgressBar>("progressBar").Value);
				Assert.IsTrue(WaitFor(() => Logged("DigitalTimer foi desconectado") == 1, 5000));
				Assert.AreEqual(0, Field<ProgressBar>("progressBar").Value);
				AssertDisconnectedState();
				Assert.IsFalse(PortIsOpen());
			}
		}

		[Test]
		public void OutOfStepFrame_DropsPendingInput()
		{
			using (FileStream host = PlugTestDevice())
			{
				ShowWindow();
				Assert.IsTrue(WaitFor(PortIsOpen, 5000));
				window.timerSystem.Enabled = false;	// no further connection attempts on the open port

				// Byte 0 is not 24, so this frame does not start a reply. The valid frame in the
				// same write must be dropped with it, which the unchanged version text shows after
				// a one-second pump.
				byte[] outOfStep = { 0x00, 0x08, 0x02, 9, 9, 9, 9, 0, 0, 0x0A };
				Send(host, outOfStep.Concat(Frame(0x02, 1, 10, 2, 0)).ToArray());
				WaitFor(() => false, 1000);
				Assert.AreEqual("- - -", window.tbHardVersion.Text);

				// A later clean frame is handled: bytes 3 and 4, here 3 and 4, show as 3.4.
				Send(host, Frame(0x02, 3, 4, 5, 6));
				Assert.IsTrue(WaitFor(() => window.tbHardVersion.Text == "3.4", 5000));
			}
		}
		#endregion

		#region Reply details
		[Test]
		public void StatusReply_ZeroSensorsAndCoilOff()
		{
			ShowWindow();
			window.Dispositivo_ProcessStatusMessage(Frame(0x08, 2, 0x21, 0x34, 2, 1));
			// Voltage is bytes 4 and 5 in millivolts, high byte first. 0x0FA0 = 4000 mV replaces
			// the first frame's 0x2134 = 8500 mV as 4.00 V. Zero sensors shows "--", and coil byte
			// 0 shows OFF in red.
			window.Dispositivo_ProcessStatusMessage(Frame(0x08, 2, 0x0F, 0xA0, 0, 0));
			Assert.AreEqual("4.00 V", window.tbBobinVoltage.Text);
			Assert.AreEqual("--", window.tbSensorNumber.Text);
			Assert.AreEqual("OFF", window.tbBobinStateText.Text);
			Assert.AreEqual(System.Drawing.Color.Red, window.tbBobinStateText.ForeColor);
		}

		[Test]
		public void StandbyConfig_DisablesReadMeasures()
		{
			ShowWindow();
			window.Dispositivo_ProcessConfigMessage(Frame(0x06, 2, 0, 1, 3));
			Assert.IsTrue(window.buttonReadMeasures.Enabled);
			// State 1 shows as STB, clears the config text and disables reading measures.
			window.Dispositivo_ProcessConfigMessage(Frame(0x06, 1, 0, 0, 0));
			Assert.AreEqual("STB", window.tbFunctionName.Text);
			Assert.AreEqual("- - -", window.tbConfig1.Text);
			Assert.IsFalse(window.buttonReadMeasures.Enabled);
		}

		[Test]
		public void MemoryReplies_TimesInSecondsAndNoStoredMeasures()
		{
			ShowWindow();
			// State 4, config 2 and last index 1, where config 2 reads as Pen.
			window.Dispositivo_ProcessMeasuresConfigMessage(Frame(0x0A, 4, 2, 1));
			Assert.AreEqual("Pen", window.tbMemoryConfig1.Text);
			window.Dispositivo_ProcessMeasuresMessage(Frame(0x04, 0, 0x01, 0x31, 0x2D, 0x01));	// 20000001 us
			window.Dispositivo_ProcessMeasuresMessage(Frame(0x04, 1, 0, 0, 0, 0x01));	// 1 us
			Assert.AreEqual("20.000001", Time(0));
			Assert.AreEqual("0.000001", Time(1));

			// Disabled first, so the last assertion shows that the empty-memory reply (last index
			// 0) itself re-enables polling.
			window.timerReadUsbData.Enabled = false;
			window.Dispositivo_ProcessMeasuresConfigMessage(Frame(0x0A, 3, 0, 0));
			Assert.AreEqual(1, Logged("Função sem medidas armazenadas !"));
			Assert.IsTrue(window.timerReadUsbData.Enabled);
		}
		#endregion
	}
}
