/*
 * Runs a Windows Forms window that finds a serial port, talks to a timing device over it with
 * four-byte requests and ten-byte replies, and shows the device's info, status and stored
 * measures. A one-second system timer opens the port and sends an info request; the info reply
 * marks the device connected and starts a 500 ms status poll. A status reply whose function byte
 * differs from the last one seen asks for the function config, a config reply for F1 to F3
 * triggers a memory-config request, and that reply starts a measure request whose replies fill the
 * grid until the last index arrives. Replies are read on the serial thread into one shared buffer
 * and handled on the UI thread, and the grid can then be saved as a semicolon-separated file.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.IO;

using VirtualUartInterface;
using UserInterface;

namespace DigitalTimerDataAquisition
{
	/// <summary>
	/// Main form; it owns the serial port and the three timers that drive the request and reply
	/// sequence.
	/// </summary>
	public class MainWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Checked by the system timer to choose between connecting and disconnecting; set to
		/// connected only after an info reply arrives, and back to not connected on disconnect.
		/// </summary>
		private	TConectionStates conectionStatus;
		/// <summary>
		/// Number of measures reported by the last memory-config reply (0 to 255, from one byte);
		/// ends the measure read and bounds the rows written on save.
		/// </summary>
		private uint measuresTotalCount = 0;
		/// <summary>
		/// Function byte from the last handled status reply; a change in it triggers a fresh config
		/// request.
		/// </summary>
		private TFunctionNames lastFunction;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMeasure;
		private System.Windows.Forms.PictureBox pictureLogoZenvira;
		private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel statusBarTime;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.GroupBox gbInfoDigitalTimer;
        private System.Windows.Forms.ToolStripStatusLabel statusBarDigitalTimerUSBStatus;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Label labelHardVersion;
        private System.Windows.Forms.Label labelFirmVersion;
        private System.Windows.Forms.Label lbSensorsNumber;
        private System.Windows.Forms.Label lbBobinVoltage;
		private System.Windows.Forms.GroupBox gbInfoReadMeasures;
        public System.Windows.Forms.DataGridView dgAquisitions;
        public System.Windows.Forms.TextBox tbHardVersion;
		public System.Windows.Forms.TextBox tbFirmVersion;
        public System.Windows.Forms.TextBox tbSensorNumber;
        public System.Windows.Forms.TextBox tbBobinVoltage;
        public System.Windows.Forms.ListBox aplicationMessages;
        public System.Windows.Forms.Button buttonCloseWindow;
        public System.Windows.Forms.Button buttonSaveMeasures;
        public System.Windows.Forms.Button buttonReadMeasures;
        public System.Windows.Forms.Timer timerSystem;
        public System.Windows.Forms.Timer timerReadUsbData;
        public System.Windows.Forms.TextBox tbFunctionName;
        public System.Windows.Forms.TextBox tbConfig2;
        public System.Windows.Forms.TextBox tbConfig1;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.DataGridViewTextBoxColumn colIdx;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
		public TextBox tbBobinStateText;
		private Label label1;
		private GroupBox gbInfoMemAquisition;
		public TextBox tbMemoryConfig2;
		public TextBox tbMemoryConfig1;
		/// <summary>
		/// 2000 ms watchdog for the measure transfer; if it fires before the last measure arrives,
		/// the device is treated as disconnected.
		/// </summary>
		private System.Windows.Forms.Timer timerDataReceiveTimeout;
		/// <summary>
		/// Created in the components container with 115200 baud and a received-bytes threshold of
		/// 10, matching the ten-byte reply frames.
		/// </summary>
		private SerialPort serialPort1;

		/// <summary>
		/// Single receive frame shared by the serial thread, which fills it, and the UI-thread
		/// handlers, which parse it.
		/// </summary>
		byte[] BufferRX = new byte[10];
		/// <summary>
		/// Outgoing frame; only the first four bytes are ever sent.
		/// </summary>
		byte[] BufferTX = new byte[10];

		/// <summary>
		/// Label tables indexed by a configuration byte from the device, one table per function F1,
		/// F2 and F3.
		/// </summary>
		string[] func1Config1 = new string[] { "Sns", "Btn", "Key"};
		string[] func2Config1 = new string[] { "Bar", "Sns"};
		string[] func3Config1 = new string[] { "Pul", "Cir", "Pen"};

		private ComboBox cbSerialPortsList;
		private Label lbSerialPort;
		public Button buttonChangeFunction;
		private Label label2;
		private Label label4;
		private Label label3;

		public MainWindow()
		{
			InitializeComponent();
		}

        #region Form Load / Close !
		/// <summary>
		/// Starts in the disconnected state with controls cleared, then starts the one-second
		/// system timer that will find and open the port.
		/// </summary>
		private void MainWindow_Load(object sender, System.EventArgs e)
		{
			statusBarTime.Text = DateTime.Now.ToLongTimeString();
			statusBarDigitalTimerUSBStatus.Text = "DigitalTimer não conectado !";
			tbMemoryConfig1.Text = tbMemoryConfig2.Text = "- - -";
            tbFunctionName.Text = "- - -";
            aplicationMessages.Items.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " " + "Sistema inicializado");
			Dispositivo_DesabilitarControles();
			conectionStatus = TConectionStates.ctDigitalTimerNotConected;
			timerSystem.Enabled = true;
			timerSystem.Start();
		}

        private void MainWindow_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
		}
        #endregion

        #region System Timer !
        /// <summary>
        /// Runs every 1000 ms. It disconnects only when no serial port at all remains while
        /// connected, and tries to connect whenever ports exist but no device is marked connected,
        /// so a failed attempt is retried each second.
        /// </summary>
        private void timerSystem_Tick(object sender, System.EventArgs e)
		{
			string[] comPorts = SerialPort.GetPortNames();

			if ((comPorts.Length == 0) && (conectionStatus == TConectionStates.ctDigitalTimerConected))
			{
				Dispositivo_Desconectado();
			}

			if ((comPorts.Length != 0) && (conectionStatus == TConectionStates.ctDigitalTimerNotConected))
			{
				SerialConection_IndentificarEConectarPortaSerial();
			}

			statusBarTime.Text = DateTime.Now.ToLongTimeString();
		}
        #endregion

        #region ReadUsb Timer !
        /// <summary>
        /// Every 500 ms while connected, asks the device for its status; the reply is handled in
        /// Dispositivo_ProcessStatusMessage.
        /// </summary>
        private void timerReadUsbData_Tick(object sender, System.EventArgs e)
        {
			Dispositivo_EnviarMensagemStatus();
		}

		/// <summary>
		/// Fires only when a measure transfer has not finished within 2000 ms, since nothing in the
		/// measure path restarts this timer; it resets the progress and count and drops the
		/// connection.
		/// </summary>
		private void timerDataReceiveTimeout_Tick(object sender, System.EventArgs e)
		{
			progressBar.Value = 0;
			measuresTotalCount = 0;
			timerDataReceiveTimeout.Enabled = false;
			Dispositivo_Desconectado();
		}
		#endregion

		#region Button/Menu Closes !
		/// <summary>
		/// Closing the port first lets any waiting DataReceived handler stop before the form goes
		/// away.
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			serialPort1.Close();
			this.Close();
		}

		private void buttonChangeFunction_Click(object sender, EventArgs e)
		{
			Dispositivo_EnviarMensagemAlterarFuncao();
        }
        #endregion

        #region Read Measures !
        /// <summary>
        /// Stops the status poll so no status request is sent while memory replies come in, clears
        /// the grid and memory fields, then asks for the memory config; the poll is turned back on
        /// when the read ends or no measures are stored.
        /// </summary>
        private void buttonReadMeasures_Click(object sender, System.EventArgs e)
        {
			timerReadUsbData.Enabled = false;
			dgAquisitions.RowCount = 1;
			tbMemoryConfig1.Text = tbMemoryConfig2.Text = "- - -";
			System.Threading.Thread.Sleep(10);
			Dispositivo_EnviarMensagemConfigMedidas();
		}

		private void buttonSaveMeasures_Click(object sender, System.EventArgs e)
		{
			aplicationMessages.Items.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " " + "Salvando Medidas ...");
			saveFileDialog.ShowDialog();
		}

		/// <summary>
		/// Overwrites the chosen file with a function line, a parameters line and a header, then
		/// one "index;time" line per grid row from row 0 through row measuresTotalCount. Any
		/// exception while writing is reported with a message box and nothing is retried.
		/// </summary>
		private void saveFileDialog_FileOk(object sender, CancelEventArgs e)
		{
			int i;

			try
			{
				using (System.IO.StreamWriter myFile = new StreamWriter(saveFileDialog.FileName, false))
				{
					myFile.WriteLine("Funcao:;" + tbFunctionName.Text + ";" +  DateTime.Now.ToShortDateString() + ";" + DateTime.Now.ToLongTimeString());
					myFile.WriteLine("Parametros:;" + tbMemoryConfig1.Text + ";" + tbMemoryConfig2.Text + ";");
					myFile.WriteLine("Medida;Tempo");
					for (i = 0; i <= measuresTotalCount; i++)
					{
						myFile.WriteLine(dgAquisitions.Rows[i].Cells[0].Value.ToString() + ";" + dgAquisitions.Rows[i].Cells[1].Value.ToString());
					}
				}
				aplicationMessages.Items.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " " + "Medidas Salvas !");
			}
			catch
			{
				MessageBox.Show("Arquivo é somente leitura ou\nesta sendo usado por outro aplicativo !\n\nFeche o arquivo ou salve com outro nome", "Falha ao tentar salvar o arquivo !", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			serialPort1.Close();
			this.Close();
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			saveFileDialog.ShowDialog();
		}

		/// <summary>
		/// Clears the grid, progress bar and memory fields and disables saving; the connection and
		/// status poll are left running.
		/// </summary>
		private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
			dgAquisitions.RowCount = 1;
			progressBar.Value = 0;
			progressBar.Refresh();
			buttonSaveMeasures.Enabled = false;
			tbMemoryConfig1.Text = tbMemoryConfig2.Text = "- - -";
			tbFunctionName.Text = "- - -";
			aplicationMessages.Items.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " " + "Medidas Apagadas !");
		}

		private void helpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Para ajuda, consultar manual do usuario", "Ajuda DigitalTimer AZBCRONO-31 Data Aquisition:", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show("DigitalTimer AZBCRONO-31 Data Aquisition \n\nAutor: Fabricante Exemplo \nContato: www.fabricante-exemplo.example\nLicença: FREEWARE \nRelease: R1.0.000 (Ago/22)\n", "Sobre DigitalTimer AZBCRONO-31 Data Aquisition:", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
        #endregion

        #region Serial Comunication !
        /// <summary>
        /// Fills the port list and walks it while each entry reads COM1, COM2 and so on in position
        /// order, using the first entry that breaks that pattern. For example, with COM1 and COM3
        /// listed, index 0 matches COM1, index 1 holds COM3 but expects COM2, so COM3 is chosen.
        /// After opening, it sends an info request; the connection is only marked as made when the
        /// info reply arrives.
        /// </summary>
        public void SerialConection_IndentificarEConectarPortaSerial()
		{
			int idx;
			String port_str;

			String[] comPorts = SerialPort.GetPortNames();

			this.cbSerialPortsList.Items.Clear();
			this.cbSerialPortsList.Items.AddRange(comPorts);
			try
			{
				if (this.cbSerialPortsList.Items.Count != 0)
				{
					idx = 1;
					do
					{
						cbSerialPortsList.SelectedIndex = (idx - 1);
						port_str = "COM" + Convert.ToString(idx++);
					}
					while (string.Equals(cbSerialPortsList.Text, port_str));

					// A port still open from an earlier attempt is kept, and the info request is
					// sent on it again.
					if (!serialPort1.IsOpen)
						serialPort1.PortName = cbSerialPortsList.Text;
					try
					{
						if (!serialPort1.IsOpen)
							serialPort1.Open();
						Dispositivo_EnviarMensagemInfo();
					}
					catch
					{
						// The timer is stopped during the modal message box so its ticks, which
						// keep firing while the box is open, do not start more connection
						// attempts.
						timerSystem.Enabled = false;
						MessageBox.Show("Não Foi Possivel Conectar o DigitalTimer!", "Falha ao tentar abrir porta serial", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						timerSystem.Enabled = true;
						timerSystem.Start();
					}
				}
				else
				{
					timerSystem.Enabled = false;
					MessageBox.Show("Não Foi Possivel Conectar o DigitalTimer!", "Não há porta serial disponivel", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					timerSystem.Enabled = true;
					timerSystem.Start();
				}
			}
			catch (Exception)
			{
				timerSystem.Enabled = false;
				MessageBox.Show("Não Foi Possivel Conectar o DigitalTimer! \nDesconecte e verifique serial do Dispositivo", "Falha na comunicação Serial com DigitalTimer !", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				timerSystem.Enabled = true;
				timerSystem.Start();
			}
		}

		/// <summary>
		/// Resets the measure grid, progress and memory fields and allows function changes; reading
		/// measures stays disabled until a config reply names F1 to F3.
		/// </summary>
		public void Dispositivo_HabilitarControles()
		{
			dgAquisitions.RowCount = 1;
			progressBar.Value = 0;
			progressBar.Refresh();
			tbMemoryConfig1.Text = tbMemoryConfig2.Text = "- - -";
			buttonChangeFunction.Enabled = true;
		}

		/// <summary>
		/// Stops the status poll and puts placeholder text into every device field, so no stale
		/// values remain after a disconnect.
		/// </summary>
		public void Dispositivo_DesabilitarControles()
		{
			timerReadUsbData.Enabled = false;
			buttonReadMeasures.Enabled = false;
			buttonChangeFunction.Enabled = false;
			tbFirmVersion.Text = "- - -";
			tbHardVersion.Text = "- - -";
			tbSensorNumber.Text = "--";
			tbBobinVoltage.Text = "-,-- V";
			tbBobinStateText.Text = "- - -";
			tbBobinStateText.ForeColor = System.Drawing.Color.Red;
			tbFunctionName.Text = "- - -";
			tbConfig1.Text = tbConfig2.Text = "- - -";
		}

		/// <summary>
		/// Called from the info reply; enables controls, clears the message log and starts the 500
		/// ms status poll before marking the device connected.
		/// </summary>
		private void Dispositivo_Conectado()
		{
			statusBarDigitalTimerUSBStatus.Text = "DigitalTimer conectado !";
			Dispositivo_HabilitarControles();
			aplicationMessages.Items.Clear();
			aplicationMessages.Items.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " " + "DigitalTimer foi conectado");
			timerReadUsbData.Interval = 500;
			timerReadUsbData.Enabled = true;
			timerReadUsbData.Start();
			conectionStatus = TConectionStates.ctDigitalTimerConected;
		}

		/// <summary>
		/// Closes the port and marks the state not connected so the next system-timer tick with
		/// ports present tries to connect again.
		/// </summary>
		private void Dispositivo_Desconectado()
		{
			statusBarDigitalTimerUSBStatus.Text = "DigitalTimer não conectado !";
			aplicationMessages.Items.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " " + "DigitalTimer foi desconectado");
			Dispositivo_DesabilitarControles();
			serialPort1.Close();
			conectionStatus = TConectionStates.ctDigitalTimerNotConected;
		}
        #endregion

        #region Dispositivo Send Messages !
        /// <summary>
        /// Each request below uses the same four-byte frame: header byte, length byte, message
        /// code, terminator byte. Nothing is sent while the port is closed.
        /// </summary>
        public void Dispositivo_EnviarMensagemMedidas()
        {
			if (serialPort1.IsOpen)
			{
				BufferTX[0] = 0x23;
				BufferTX[1] = 0x03;
				BufferTX[2] = (byte)TVirtualUartMessage.msgMemoryMeasurementsRequest;
				BufferTX[3] = 0x0A;
				serialPort1.Write(BufferTX, 0, 4);
			}
		}

		public void Dispositivo_EnviarMensagemConfigMedidas()
		{
			if (serialPort1.IsOpen)
			{
				BufferTX[0] = 0x23;
				BufferTX[1] = 0x03;
				BufferTX[2] = (byte)TVirtualUartMessage.msgMemoryConfigRequest;
				BufferTX[3] = 0x0A;
				serialPort1.Write(BufferTX, 0, 4);
			}
		}

		public void Dispositivo_EnviarMensagemInfo()
		{
			if (serialPort1.IsOpen)
			{
				BufferTX[0] = 0x23;
				BufferTX[1] = 0x03;
				BufferTX[2] = (byte)TVirtualUartMessage.msgDigitalTimerInfoRequest;
				BufferTX[3] = 0x0A;
				serialPort1.Write(BufferTX, 0, 4);
			}
		}

		public void Dispositivo_EnviarMensagemStatus()
		{
			if (serialPort1.IsOpen)
			{
				BufferTX[0] = 0x23;
				BufferTX[1] = 0x03;
				BufferTX[2] = (byte)TVirtualUartMessage.msgDigitalTimerStatusRequest;
				BufferTX[3] = 0x0A;
				serialPort1.Write(BufferTX, 0, 4);
			}
		}

		public void Dispositivo_EnviarMensagemConfig()
		{
			if (serialPort1.IsOpen)
			{
				BufferTX[0] = 0x23;
				BufferTX[1] = 0x03;
				BufferTX[2] = (byte)TVirtualUartMessage.msgFuncConfigRequest;
				BufferTX[3] = 0x0A;
				serialPort1.Write(BufferTX, 0, 4);
			}
		}

		/// <summary>
		/// Same frame as the other requests, with the message code written as a literal rather than
		/// taken from the message enumeration.
		/// </summary>
		public void Dispositivo_EnviarMensagemAlterarFuncao()
        {
			if (serialPort1.IsOpen)
			{
				BufferTX[0] = 0x23;
				BufferTX[1] = 0x03;
				BufferTX[2] = 0x0B;
				BufferTX[3] = 0x0A;
				serialPort1.Write(BufferTX, 0, 4);
			}
		}
		#endregion

		#region Dispositivo Receive Messages !
		private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
			// ReceivedBytesThreshold is 10, so this event fires once at least 10 bytes are queued.
			// Each reply frame is read into the shared BufferRX, and handling is marshalled to the
			// UI thread. This serial thread waits until the handler returns, so the next Read
			// cannot overwrite BufferRX while it is being parsed. It stops waiting once the port
			// closes, since Close on the UI thread waits for this thread in turn.
			serialPort1.Read(BufferRX, 0, 10);
			IAsyncResult handling = this.BeginInvoke(new EventHandler(Dispositivo_TratarDadosRecebidosSerialUsb));
			while (!handling.AsyncWaitHandle.WaitOne(10) && serialPort1.IsOpen)
			{
			}
        }

		/// <summary>
		/// Runs on the UI thread. A frame is accepted only when byte 0 is 0x24, and byte 2 selects
		/// the handler; unknown codes are ignored. For any other first byte the queued input is
		/// discarded, so the following fixed ten-byte reads start again at a frame boundary.
		/// </summary>
		private void Dispositivo_TratarDadosRecebidosSerialUsb(object sender, EventArgs e)
		{
			if (BufferRX[0] == 0x24)
			{
				switch (BufferRX[2])
				{
					case (int)TVirtualUartMessage.msgMemoryConfigResults:
						// Response with function config params and number of measures in memory !
						Dispositivo_ProcessMeasuresConfigMessage(BufferRX);
						break;
					case (int)TVirtualUartMessage.msgMemoryMeasurementsResults:
						// Response with function measure values ... !
						Dispositivo_ProcessMeasuresMessage(BufferRX);
						break;
					case (int)TVirtualUartMessage.msgDigitalTimerInfoResults:
						// Response to (1) firm version !
						Dispositivo_ProcessInfoMessage(BufferRX);
						break;
					case (int)TVirtualUartMessage.msgFuncConfigResults:
						// Response to (5) function configs
						Dispositivo_ProcessConfigMessage(BufferRX);
						break;
					case (int)TVirtualUartMessage.msgDigitalTimerStatusResults:
						// Response to (7) status
						Dispositivo_ProcessStatusMessage(BufferRX);
						break;
				}
			}
			else
				serialPort1.DiscardInBuffer();
		}

        /// <summary>
        /// Byte 3 is the measure index and bytes 4 to 7 a big-endian time in microseconds, shown in
        /// seconds with six decimals. For example 00 0F 42 40 gives 983040 + 16896 + 64 = 1000000
        /// µs, shown as 1.000000. When the index equals measuresTotalCount the read is complete:
        /// the watchdog stops, saving is enabled and status polling resumes.
        /// </summary>
        public void Dispositivo_ProcessMeasuresMessage(byte[] buffer)
        {
			UInt16 idx = buffer[3];
			if (measuresTotalCount != 0)
            {
				UInt32 vlrMeasure = (uint)(buffer[4]<<24) + (uint)(buffer[5] << 16) + (uint)(buffer[6] << 8) + (uint)(buffer[7]); // Sempre em uS !
				double vlrFloatMeasure = vlrMeasure / 1000000D;

				dgAquisitions.Rows.Add();
				dgAquisitions.Rows[idx].Cells[0].Value = idx;
				dgAquisitions.Rows[idx].Cells[1].Value = String.Format("{0:0.000000}", vlrFloatMeasure);
				progressBar.PerformStep();
			}

			if (idx == measuresTotalCount)
            {
				timerDataReceiveTimeout.Enabled = false;
				buttonSaveMeasures.Enabled = true;
				aplicationMessages.Items.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " " + "Leitura de Medidas finalizada !");
				timerReadUsbData.Enabled = true;
			}
        }

		/// <summary>
		/// Byte 5 is the stored measure count and byte 4 the config label index; byte 3 selects the
		/// function's label table. With a count of 20 the progress bar goes from 0 to 20 in steps
		/// of 1. The watchdog is started just before the measure request so the whole transfer is
		/// timed.
		/// </summary>
		public void Dispositivo_ProcessMeasuresConfigMessage(byte[] buffer)
		{
			measuresTotalCount = buffer[5];

			if (measuresTotalCount != 0)
			{
				progressBar.Maximum = (Int32)measuresTotalCount;
				progressBar.Step = 1;
				progressBar.Value = 0;

				switch (buffer[3])
				{
					case (int)TFunctionNames.stFunc1State:
						tbMemoryConfig1.Text = func1Config1[buffer[4]];
						tbMemoryConfig2.Text = Convert.ToString(buffer[5]);
						break;
					case (int)TFunctionNames.stFunc2State:
						tbMemoryConfig1.Text = func2Config1[buffer[4]];
						tbMemoryConfig2.Text = Convert.ToString(buffer[5]);
						break;
					case (int)TFunctionNames.stFunc3State:
						tbMemoryConfig1.Text = func3Config1[buffer[4]];
						tbMemoryConfig2.Text = Convert.ToString(buffer[5]);
						break;
				}
				Thread.Sleep(250);
				timerDataReceiveTimeout.Enabled = true;
				Dispositivo_EnviarMensagemMedidas();
			}
			else
            {
				// With no stored measures no measure request is sent, so status polling is resumed
				// here instead.
				Thread.Sleep(10);
				aplicationMessages.Items.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " " + "Função sem medidas armazenadas !");
				timerReadUsbData.Enabled = true;
			}
		}

		/// <summary>
		/// Shows the current function's name and config from bytes 5 and 6. For F1 to F3 it starts
		/// a measure read by running the read-button handler through Invoke, as if the button were
		/// clicked; for standby reading stays disabled and nothing is requested.
		/// </summary>
		public void Dispositivo_ProcessConfigMessage(byte[] buffer)
		{
			Int32 dest = 0;

			switch (buffer[3])
			{
				case (int)TFunctionNames.stFunc1State:
					tbFunctionName.Text = "F1";
					tbConfig1.Text = func1Config1[buffer[5]];
					tbConfig2.Text = Convert.ToString(buffer[6]);
                    buttonReadMeasures.Enabled = true;
                    dest = 1;
					break;
				case (int)TFunctionNames.stFunc2State:
					tbFunctionName.Text = "F2";
					tbConfig1.Text = func2Config1[buffer[5]];
					tbConfig2.Text = Convert.ToString(buffer[6]);
                    buttonReadMeasures.Enabled = true;
                    dest = 1;
					break;
				case (int)TFunctionNames.stFunc3State:
					tbFunctionName.Text = "F3";
					tbConfig1.Text = func3Config1[buffer[5]];
					tbConfig2.Text = Convert.ToString(buffer[6]);
                    buttonReadMeasures.Enabled = true;
                    dest = 1;
					break;
				case (int)TFunctionNames.stStandbyState:
					tbFunctionName.Text = "STB";
					tbConfig1.Text = tbConfig2.Text = "- - -";
					buttonReadMeasures.Enabled = false;
					dest = 0;
					break;
			}
            if (dest == 1)
            {
				aplicationMessages.Items.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " " + "Lendo Medidas armazenadas...");
				this.Invoke(new EventHandler(buttonReadMeasures_Click));
            }
		}

		/// <summary>
		/// Bytes 4 and 5 are a big-endian millivolt value shown in volts, e.g. 0x21 0x34 = 8500 mV
		/// shown as 8.50 V with two decimals. Byte 6 is the sensor count, shown as "--" when 0, and
		/// byte 7 the ON or OFF state. When byte 3, the function, changes, the displays are cleared
		/// and a config request is sent.
		/// </summary>
		public void Dispositivo_ProcessStatusMessage(byte[] buffer)
        {
			UInt32 vBobin = (uint)((buffer[4] << 8) + (buffer[5]));
			float vBobinFloat = (float)vBobin / 1000;
			tbBobinVoltage.Text = String.Format("{0:0.00}", vBobinFloat) + " V";

			if (buffer[6] != 0)
				tbSensorNumber.Text = Convert.ToString(buffer[6]);
			else
				tbSensorNumber.Text = "--";

			if (buffer[7] != 0)
            {
				tbBobinStateText.Text = "ON";
				tbBobinStateText.ForeColor = System.Drawing.Color.Lime;
			}
			else
            {
				tbBobinStateText.Text = "OFF";
				tbBobinStateText.ForeColor = System.Drawing.Color.Red;
			}

			if (buffer[3] != (int)lastFunction)
            {
				dgAquisitions.RowCount = 1;
				progressBar.Value = 0;
				progressBar.Refresh();
				tbConfig1.Text = tbConfig2.Text = "- - -";
				tbMemoryConfig1.Text = tbMemoryConfig2.Text = "- - -";
				lastFunction = (TFunctionNames)buffer[3];
				Dispositivo_EnviarMensagemConfig();
            }
        }

		/// <summary>
		/// Bytes 3 and 4 form the hardware version and bytes 5 and 6 the firmware version, e.g. 1
		/// and 10 show as "1.10". Setting lastFunction to the initial state means the first status
		/// reply that reports any other function triggers a config request.
		/// </summary>
		public void Dispositivo_ProcessInfoMessage(byte[] buffer)
		{
			String HardVerInfo, FirmVerInfo;
			HardVerInfo = Convert.ToString(buffer[3]) + "." + Convert.ToString(buffer[4]);
			FirmVerInfo = Convert.ToString(buffer[5]) + "." + Convert.ToString(buffer[6]);

			tbHardVersion.Text = HardVerInfo;
			tbFirmVersion.Text = FirmVerInfo;
			lastFunction = TFunctionNames.stInitMsgState;
			Dispositivo_Conectado();
		}
		#endregion

		/// <summary>
		/// Disposing the components container also disposes the timers and serial port that were
		/// created inside it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.buttonCloseWindow = new System.Windows.Forms.Button();
			this.buttonSaveMeasures = new System.Windows.Forms.Button();
			this.buttonReadMeasures = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.dgAquisitions = new System.Windows.Forms.DataGridView();
			this.colIdx = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMeasure = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pictureLogoZenvira = new System.Windows.Forms.PictureBox();
			this.statusBar = new System.Windows.Forms.StatusStrip();
			this.statusBarTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarDigitalTimerUSBStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerSystem = new System.Windows.Forms.Timer(this.components);
			this.aplicationMessages = new System.Windows.Forms.ListBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.gbInfoDigitalTimer = new System.Windows.Forms.GroupBox();
            this.tbBobinStateText = new System.Windows.Forms.TextBox();
            this.tbSensorNumber = new System.Windows.Forms.TextBox();
            this.tbBobinVoltage = new System.Windows.Forms.TextBox();
            this.lbSensorsNumber = new System.Windows.Forms.Label();
            this.lbBobinVoltage = new System.Windows.Forms.Label();
            this.labelFirmVersion = new System.Windows.Forms.Label();
            this.labelHardVersion = new System.Windows.Forms.Label();
			this.tbFirmVersion = new System.Windows.Forms.TextBox();
			this.tbHardVersion = new System.Windows.Forms.TextBox();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerReadUsbData = new System.Windows.Forms.Timer(this.components);
			this.gbInfoReadMeasures = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbConfig2 = new System.Windows.Forms.TextBox();
			this.tbConfig1 = new System.Windows.Forms.TextBox();
			this.tbFunctionName = new System.Windows.Forms.TextBox();
			this.gbInfoMemAquisition = new System.Windows.Forms.GroupBox();
			this.tbMemoryConfig2 = new System.Windows.Forms.TextBox();
			this.tbMemoryConfig1 = new System.Windows.Forms.TextBox();
			this.timerDataReceiveTimeout = new System.Windows.Forms.Timer(this.components);
			this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
			this.cbSerialPortsList = new System.Windows.Forms.ComboBox();
			this.lbSerialPort = new System.Windows.Forms.Label();
			this.buttonChangeFunction = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dgAquisitions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureLogoZenvira)).BeginInit();
			this.statusBar.SuspendLayout();
			this.gbInfoDigitalTimer.SuspendLayout();
			this.menuStrip.SuspendLayout();
			this.gbInfoReadMeasures.SuspendLayout();
			this.gbInfoMemAquisition.SuspendLayout();
			this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point( 12,384 );
			this.progressBar.MarqueeAnimationSpeed = 1;
			this.progressBar.Maximum = 10;
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size( 620,14 );
			this.progressBar.Step = 1;
			this.progressBar.TabIndex = 0;
            // 
            // buttonCloseWindow
            // 
            this.buttonCloseWindow.Font = new System.Drawing.Font( "Microsoft Sans Serif",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,( (byte)( 0 ) ) );
			this.buttonCloseWindow.Location = new System.Drawing.Point( 306,125 );
			this.buttonCloseWindow.Name = "buttonCloseWindow";
			this.buttonCloseWindow.Size = new System.Drawing.Size( 106,37 );
			this.buttonCloseWindow.TabIndex = 1;
			this.buttonCloseWindow.Text = "Sair";
			this.buttonCloseWindow.UseVisualStyleBackColor = true;
			this.buttonCloseWindow.Click += new System.EventHandler( this.buttonClose_Click );
            // 
            // buttonSaveMeasures
            // 
            this.buttonSaveMeasures.Enabled = false;
			this.buttonSaveMeasures.Font = new System.Drawing.Font( "Microsoft Sans Serif",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,( (byte)( 0 ) ) );
			this.buttonSaveMeasures.Location = new System.Drawing.Point( 306,76 );
			this.buttonSaveMeasures.Name = "buttonSaveMeasures";
			this.buttonSaveMeasures.Size = new System.Drawing.Size( 106,37 );
			this.buttonSaveMeasures.TabIndex = 2;
			this.buttonSaveMeasures.Text = "Salvar ...";
			this.buttonSaveMeasures.UseVisualStyleBackColor = true;
			this.buttonSaveMeasures.Click += new System.EventHandler( this.buttonSaveMeasures_Click );
            // 
            // buttonReadMeasures
            // 
            this.buttonReadMeasures.Enabled = false;
            this.buttonReadMeasures.Font = new System.Drawing.Font( "Microsoft Sans Serif",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,( (byte)( 0 ) ) );
			this.buttonReadMeasures.Location = new System.Drawing.Point( 306,27 );
			this.buttonReadMeasures.Name = "buttonReadMeasures";
			this.buttonReadMeasures.Size = new System.Drawing.Size( 106,37 );
			this.buttonReadMeasures.TabIndex = 3;
			this.buttonReadMeasures.Text = "Ler Medidas";
			this.buttonReadMeasures.UseVisualStyleBackColor = true;
			this.buttonReadMeasures.Click += new System.EventHandler( this.buttonReadMeasures_Click );
            // 
            // dgAquisitions
            // 
            this.dgAquisitions.AllowDrop = true;
			this.dgAquisitions.AllowUserToOrderColumns = true;
			this.dgAquisitions.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgAquisitions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgAquisitions.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
			this.colIdx,
			this.colTime} );
			this.dgAquisitions.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dgAquisitions.Location = new System.Drawing.Point( 427,86 );
			this.dgAquisitions.Name = "dgAquisitions";
			this.dgAquisitions.RowHeadersWidth = 30;
			this.dgAquisitions.Size = new System.Drawing.Size( 205,292 );
			this.dgAquisitions.TabIndex = 4;
            // 
            // colIdx
            // 
            this.colIdx.HeaderText = "idx";
			this.colIdx.Name = "colIdx";
			this.colIdx.ReadOnly = true;
			this.colIdx.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.colIdx.Width = 50;
            // 
            // colTime
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.colTime.DefaultCellStyle = dataGridViewCellStyle2;
			this.colTime.HeaderText = "Time (s)";
			this.colTime.Name = "colTime";
			this.colTime.ReadOnly = true;
			this.colTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.colTime.Width = 110;
            // 
            // colMeasure
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colMeasure.DefaultCellStyle = dataGridViewCellStyle3;
			this.colMeasure.HeaderText = "Measure";
			this.colMeasure.Name = "colMeasure";
			this.colMeasure.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colMeasure.Width = 50;
            // 
            // pictureLogoZenvira
            // 
            this.pictureLogoZenvira.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureLogoZenvira.Image = ( (System.Drawing.Image)( resources.GetObject( "pictureLogoZenvira.Image" ) ) );
			this.pictureLogoZenvira.Location = new System.Drawing.Point( 12,27 );
			this.pictureLogoZenvira.Name = "pictureLogoZenvira";
			this.pictureLogoZenvira.Size = new System.Drawing.Size( 141,37 );
			this.pictureLogoZenvira.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureLogoZenvira.TabIndex = 5;
			this.pictureLogoZenvira.TabStop = false;
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.statusBarTime,
            this.statusBarDigitalTimerUSBStatus} );
			this.statusBar.Location = new System.Drawing.Point( 0,404 );
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size( 648,22 );
			this.statusBar.TabIndex = 6;
			this.statusBar.Tag = "";
			this.statusBar.Text = "statusLine";
            // 
            // statusBarTime
            // 
            this.statusBarTime.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.statusBarTime.Name = "statusBarTime";
			this.statusBarTime.Size = new System.Drawing.Size( 49,17 );
			this.statusBarTime.Text = "00:00:00";
            // 
            // statusBarDigitalTimerUSBStatus
            // 
            this.statusBarDigitalTimerUSBStatus.ForeColor = System.Drawing.Color.Red;
			this.statusBarDigitalTimerUSBStatus.Name = "statusBarDigitalTimerUSBStatus";
			this.statusBarDigitalTimerUSBStatus.Size = new System.Drawing.Size( 159,17 );
			this.statusBarDigitalTimerUSBStatus.Text = "DigitalTimer não conectado !";
            // 
            // timerSystem
            // 
            this.timerSystem.Interval = 1000;
			this.timerSystem.Tick += new System.EventHandler( this.timerSystem_Tick );
            // 
            // aplicationMessages
            // 
            this.aplicationMessages.BackColor = System.Drawing.SystemColors.InfoText;
			this.aplicationMessages.Font = new System.Drawing.Font( "Courier New",9F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,( (byte)( 0 ) ) );
			this.aplicationMessages.ForeColor = System.Drawing.Color.Lime;
			this.aplicationMessages.FormattingEnabled = true;
			this.aplicationMessages.ItemHeight = 15;
			this.aplicationMessages.Location = new System.Drawing.Point( 12,239 );
			this.aplicationMessages.Name = "aplicationMessages";
			this.aplicationMessages.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.aplicationMessages.Size = new System.Drawing.Size( 400,139 );
			this.aplicationMessages.TabIndex = 7;
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "''";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.CheckPathExists = false;
			this.saveFileDialog.CreatePrompt = true;
			this.saveFileDialog.DefaultExt = "csv";
			this.saveFileDialog.Filter = "*.csv|";
			this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler( this.saveFileDialog_FileOk );
            // 
            // gbInfoDigitalTimer
            // 
            this.gbInfoDigitalTimer.BackColor = System.Drawing.SystemColors.Menu;
			this.gbInfoDigitalTimer.Controls.Add( this.tbBobinStateText );
			this.gbInfoDigitalTimer.Controls.Add( this.tbSensorNumber );
			this.gbInfoDigitalTimer.Controls.Add( this.tbBobinVoltage );
			this.gbInfoDigitalTimer.Controls.Add( this.lbSensorsNumber );
			this.gbInfoDigitalTimer.Controls.Add( this.lbBobinVoltage );
			this.gbInfoDigitalTimer.Controls.Add( this.labelFirmVersion );
			this.gbInfoDigitalTimer.Controls.Add( this.labelHardVersion );
			this.gbInfoDigitalTimer.Controls.Add( this.tbFirmVersion );
			this.gbInfoDigitalTimer.Controls.Add( this.tbHardVersion );
			this.gbInfoDigitalTimer.Font = new System.Drawing.Font( "Microsoft Sans Serif",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,( (byte)( 0 ) ) );
			this.gbInfoDigitalTimer.ForeColor = System.Drawing.SystemColors.InfoText;
			this.gbInfoDigitalTimer.Location = new System.Drawing.Point( 12,74 );
			this.gbInfoDigitalTimer.Name = "gbInfoDigitalTimer";
			this.gbInfoDigitalTimer.Size = new System.Drawing.Size( 288,88 );
			this.gbInfoDigitalTimer.TabIndex = 8;
			this.gbInfoDigitalTimer.TabStop = false;
			this.gbInfoDigitalTimer.Text = "Informações do DigitalTimer";
            // 
            // tbBobinStateText
            // 
            this.tbBobinStateText.BackColor = System.Drawing.SystemColors.InfoText;
			this.tbBobinStateText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbBobinStateText.Font = new System.Drawing.Font( "Microsoft Sans Serif",10F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,( (byte)( 0 ) ) );
			this.tbBobinStateText.ForeColor = System.Drawing.Color.Red;
			this.tbBobinStateText.Location = new System.Drawing.Point( 238,27 );
			this.tbBobinStateText.Name = "tbBobinStateText";
			this.tbBobinStateText.ReadOnly = true;
			this.tbBobinStateText.Size = new System.Drawing.Size( 43,23 );
			this.tbBobinStateText.TabIndex = 12;
			this.tbBobinStateText.Text = "OFF";
			this.tbBobinStateText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbSensorNumber
            // 
            this.tbSensorNumber.BackColor = System.Drawing.SystemColors.InfoText;
			this.tbSensorNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbSensorNumber.ForeColor = System.Drawing.Color.Yellow;
			this.tbSensorNumber.Location = new System.Drawing.Point( 186,56 );
			this.tbSensorNumber.Name = "tbSensorNumber";
			this.tbSensorNumber.ReadOnly = true;
			this.tbSensorNumber.Size = new System.Drawing.Size( 17,23 );
			this.tbSensorNumber.TabIndex = 10;
			this.tbSensorNumber.Text = "0";
            // 
            // tbBobinVoltage
            // 
            this.tbBobinVoltage.BackColor = System.Drawing.SystemColors.InfoText;
			this.tbBobinVoltage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbBobinVoltage.ForeColor = System.Drawing.Color.Lime;
			this.tbBobinVoltage.Location = new System.Drawing.Point( 186,27 );
			this.tbBobinVoltage.Name = "tbBobinVoltage";
			this.tbBobinVoltage.ReadOnly = true;
			this.tbBobinVoltage.Size = new System.Drawing.Size( 46,23 );
			this.tbBobinVoltage.TabIndex = 4;
			this.tbBobinVoltage.Text = "8,50 V";
            // 
            // lbSensorsNumber
            // 
            this.lbSensorsNumber.AutoSize = true;
			this.lbSensorsNumber.Location = new System.Drawing.Point( 140,59 );
			this.lbSensorsNumber.Name = "lbSensorsNumber";
			this.lbSensorsNumber.Size = new System.Drawing.Size( 40,17 );
			this.lbSensorsNumber.TabIndex = 3;
			this.lbSensorsNumber.Text = "Sens";
            // 
            // lbBobinVoltage
            // 
            this.lbBobinVoltage.AutoSize = true;
			this.lbBobinVoltage.Location = new System.Drawing.Point( 138,30 );
			this.lbBobinVoltage.Name = "lbBobinVoltage";
			this.lbBobinVoltage.Size = new System.Drawing.Size( 42,17 );
			this.lbBobinVoltage.TabIndex = 3;
			this.lbBobinVoltage.Text = "VBob";
			this.lbBobinVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFirmVersion
            // 
            this.labelFirmVersion.AutoSize = true;
			this.labelFirmVersion.Location = new System.Drawing.Point( 5,61 );
			this.labelFirmVersion.Name = "labelFirmVersion";
			this.labelFirmVersion.Size = new System.Drawing.Size( 84,17 );
			this.labelFirmVersion.TabIndex = 2;
			this.labelFirmVersion.Text = "Versão Firm";
            // 
            // labelHardVersion
            // 
            this.labelHardVersion.AutoSize = true;
			this.labelHardVersion.Location = new System.Drawing.Point( 5,30 );
			this.labelHardVersion.Name = "labelHardVersion";
			this.labelHardVersion.Size = new System.Drawing.Size( 88,17 );
			this.labelHardVersion.TabIndex = 1;
			this.labelHardVersion.Text = "Versão Hard";
            // 
            // tbFirmVersion
            // 
            this.tbFirmVersion.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.tbFirmVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbFirmVersion.ForeColor = System.Drawing.Color.Black;
			this.tbFirmVersion.Location = new System.Drawing.Point( 99,58 );
			this.tbFirmVersion.Name = "tbFirmVersion";
			this.tbFirmVersion.ReadOnly = true;
			this.tbFirmVersion.Size = new System.Drawing.Size( 33,23 );
			this.tbFirmVersion.TabIndex = 0;
			this.tbFirmVersion.Text = "2.00";
			this.tbFirmVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbHardVersion
            // 
            this.tbHardVersion.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.tbHardVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbHardVersion.ForeColor = System.Drawing.Color.Black;
			this.tbHardVersion.Location = new System.Drawing.Point( 99,27 );
			this.tbHardVersion.Name = "tbHardVersion";
			this.tbHardVersion.ReadOnly = true;
			this.tbHardVersion.Size = new System.Drawing.Size( 33,23 );
			this.tbHardVersion.TabIndex = 0;
			this.tbHardVersion.Text = "1.10";
			this.tbHardVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.Menu;
			this.menuStrip.Font = new System.Drawing.Font( "Microsoft Sans Serif",10F );
			this.menuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.aboutToolStripMenuItem} );
			this.menuStrip.Location = new System.Drawing.Point( 0,0 );
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size( 648,25 );
			this.menuStrip.TabIndex = 9;
			this.menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.clearToolStripMenuItem,
            this.exitToolStripMenuItem} );
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size( 68,21 );
			this.fileToolStripMenuItem.Text = "Arquivo";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Size = new System.Drawing.Size( 192,22 );
			this.saveToolStripMenuItem.Text = "Salvar Medidas ...";
			this.saveToolStripMenuItem.Click += new System.EventHandler( this.saveToolStripMenuItem_Click );
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
			this.clearToolStripMenuItem.Size = new System.Drawing.Size( 192,22 );
			this.clearToolStripMenuItem.Text = "Limpar Medidas ...";
			this.clearToolStripMenuItem.Click += new System.EventHandler( this.clearToolStripMenuItem_Click );
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size( 192,22 );
			this.exitToolStripMenuItem.Text = "Sair";
			this.exitToolStripMenuItem.Click += new System.EventHandler( this.exitToolStripMenuItem_Click );
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size( 56,21 );
			this.helpToolStripMenuItem.Text = "Ajuda";
			this.helpToolStripMenuItem.Click += new System.EventHandler( this.helpToolStripMenuItem_Click );
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size( 58,21 );
			this.aboutToolStripMenuItem.Text = "Sobre";
			this.aboutToolStripMenuItem.Click += new System.EventHandler( this.aboutToolStripMenuItem_Click );
            // 
            // timerReadUsbData
            // 
            this.timerReadUsbData.Interval = 500;
			this.timerReadUsbData.Tick += new System.EventHandler( this.timerReadUsbData_Tick );
            // 
            // gbInfoReadMeasures
            // 
            this.gbInfoReadMeasures.BackColor = System.Drawing.SystemColors.Menu;
			this.gbInfoReadMeasures.Controls.Add( this.buttonChangeFunction );
			this.gbInfoReadMeasures.Controls.Add( this.label2 );
			this.gbInfoReadMeasures.Controls.Add( this.label1 );
			this.gbInfoReadMeasures.Controls.Add( this.tbConfig2 );
			this.gbInfoReadMeasures.Controls.Add( this.tbConfig1 );
			this.gbInfoReadMeasures.Controls.Add( this.tbFunctionName );
			this.gbInfoReadMeasures.Font = new System.Drawing.Font( "Microsoft Sans Serif",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,( (byte)( 0 ) ) );
			this.gbInfoReadMeasures.ForeColor = System.Drawing.SystemColors.InfoText;
			this.gbInfoReadMeasures.Location = new System.Drawing.Point( 12,175 );
			this.gbInfoReadMeasures.Name = "gbInfoReadMeasures";
			this.gbInfoReadMeasures.Size = new System.Drawing.Size( 400,58 );
			this.gbInfoReadMeasures.TabIndex = 10;
			this.gbInfoReadMeasures.TabStop = false;
			this.gbInfoReadMeasures.Text = "Parametros da Função Atual";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 133,27 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 52,17 );
			this.label1.TabIndex = 13;
			this.label1.Text = "Config:";
            // 
            // tbConfig2
            // 
            this.tbConfig2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.tbConfig2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbConfig2.ForeColor = System.Drawing.Color.Black;
			this.tbConfig2.Location = new System.Drawing.Point( 346,25 );
			this.tbConfig2.Name = "tbConfig2";
			this.tbConfig2.ReadOnly = true;
			this.tbConfig2.Size = new System.Drawing.Size( 48,23 );
			this.tbConfig2.TabIndex = 12;
			this.tbConfig2.Text = "3";
			this.tbConfig2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbConfig1
            // 
            this.tbConfig1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.tbConfig1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbConfig1.ForeColor = System.Drawing.Color.Black;
			this.tbConfig1.Location = new System.Drawing.Point( 186,25 );
			this.tbConfig1.Name = "tbConfig1";
			this.tbConfig1.ReadOnly = true;
			this.tbConfig1.Size = new System.Drawing.Size( 49,23 );
			this.tbConfig1.TabIndex = 12;
			this.tbConfig1.Text = "Btn";
			this.tbConfig1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbFunctionName
            // 
            this.tbFunctionName.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.tbFunctionName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbFunctionName.ForeColor = System.Drawing.Color.Black;
			this.tbFunctionName.Location = new System.Drawing.Point( 84,25 );
			this.tbFunctionName.Name = "tbFunctionName";
			this.tbFunctionName.ReadOnly = true;
			this.tbFunctionName.Size = new System.Drawing.Size( 37,23 );
			this.tbFunctionName.TabIndex = 12;
			this.tbFunctionName.Text = "F1";
			this.tbFunctionName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // gbInfoMemAquisition
            // 
            this.gbInfoMemAquisition.BackColor = System.Drawing.SystemColors.Menu;
			this.gbInfoMemAquisition.Controls.Add( this.label4 );
			this.gbInfoMemAquisition.Controls.Add( this.label3 );
			this.gbInfoMemAquisition.Controls.Add( this.tbMemoryConfig2 );
			this.gbInfoMemAquisition.Controls.Add( this.tbMemoryConfig1 );
			this.gbInfoMemAquisition.Font = new System.Drawing.Font( "Microsoft Sans Serif",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,( (byte)( 0 ) ) );
			this.gbInfoMemAquisition.ForeColor = System.Drawing.SystemColors.InfoText;
			this.gbInfoMemAquisition.Location = new System.Drawing.Point( 427,12 );
			this.gbInfoMemAquisition.Name = "gbInfoMemAquisition";
			this.gbInfoMemAquisition.Size = new System.Drawing.Size( 205,71 );
			this.gbInfoMemAquisition.TabIndex = 14;
			this.gbInfoMemAquisition.TabStop = false;
			this.gbInfoMemAquisition.Text = "Parametros da Aquisição";
            // 
            // tbMemoryConfig2
            // 
            this.tbMemoryConfig2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.tbMemoryConfig2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbMemoryConfig2.ForeColor = System.Drawing.Color.Black;
			this.tbMemoryConfig2.Location = new System.Drawing.Point( 113,41 );
			this.tbMemoryConfig2.Name = "tbMemoryConfig2";
			this.tbMemoryConfig2.ReadOnly = true;
			this.tbMemoryConfig2.Size = new System.Drawing.Size( 49,23 );
			this.tbMemoryConfig2.TabIndex = 12;
			this.tbMemoryConfig2.Text = "3";
			this.tbMemoryConfig2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbMemoryConfig1
            // 
            this.tbMemoryConfig1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.tbMemoryConfig1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbMemoryConfig1.ForeColor = System.Drawing.Color.Black;
			this.tbMemoryConfig1.Location = new System.Drawing.Point( 19,41 );
			this.tbMemoryConfig1.Name = "tbMemoryConfig1";
			this.tbMemoryConfig1.ReadOnly = true;
			this.tbMemoryConfig1.Size = new System.Drawing.Size( 49,23 );
			this.tbMemoryConfig1.TabIndex = 12;
			this.tbMemoryConfig1.Text = "Btn";
			this.tbMemoryConfig1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // timerDataReceiveTimeout
            // 
            this.timerDataReceiveTimeout.Interval = 2000;
			this.timerDataReceiveTimeout.Tick += new System.EventHandler( this.timerDataReceiveTimeout_Tick );
            // 
            // serialPort1
            // 
            this.serialPort1.BaudRate = 115200;
			this.serialPort1.ReceivedBytesThreshold = 10;
			this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler( this.serialPort1_DataReceived );
            // 
            // cbSerialPortsList
            // 
            this.cbSerialPortsList.FormattingEnabled = true;
			this.cbSerialPortsList.Location = new System.Drawing.Point( 172,43 );
			this.cbSerialPortsList.Name = "cbSerialPortsList";
			this.cbSerialPortsList.Size = new System.Drawing.Size( 72,21 );
			this.cbSerialPortsList.TabIndex = 15;
            // 
            // lbSerialPort
            // 
            this.lbSerialPort.AutoSize = true;
			this.lbSerialPort.Font = new System.Drawing.Font( "Microsoft Sans Serif",9F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,( (byte)( 0 ) ) );
			this.lbSerialPort.Location = new System.Drawing.Point( 173,25 );
			this.lbSerialPort.Name = "lbSerialPort";
			this.lbSerialPort.Size = new System.Drawing.Size( 71,15 );
			this.lbSerialPort.TabIndex = 1;
			this.lbSerialPort.Text = "Porta Serial";
            // 
            // buttonChangeFunction
            // 
            this.buttonChangeFunction.Font = new System.Drawing.Font( "Microsoft Sans Serif",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,( (byte)( 0 ) ) );
			this.buttonChangeFunction.Location = new System.Drawing.Point( 8,24 );
			this.buttonChangeFunction.Name = "buttonChangeFunction";
			this.buttonChangeFunction.Size = new System.Drawing.Size( 70,25 );
			this.buttonChangeFunction.TabIndex = 16;
			this.buttonChangeFunction.Text = "Função";
			this.buttonChangeFunction.UseVisualStyleBackColor = true;
			this.buttonChangeFunction.Click += new System.EventHandler( this.buttonChangeFunction_Click );
            // 
            // label2
            // 
            this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 238,28 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 107,17 );
			this.label2.TabIndex = 13;
			this.label2.Text = "Sens / Eventos:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point( 17,21 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 52,17 );
			this.label3.TabIndex = 17;
			this.label3.Text = "Config:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point( 84,21 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 107,17 );
			this.label4.TabIndex = 17;
			this.label4.Text = "Sens / Eventos:";
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F,13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Menu;
			this.ClientSize = new System.Drawing.Size( 648,426 );
			this.Controls.Add( this.cbSerialPortsList );
			this.Controls.Add( this.gbInfoMemAquisition );
			this.Controls.Add( this.gbInfoReadMeasures );
			this.Controls.Add( this.gbInfoDigitalTimer );
			this.Controls.Add( this.aplicationMessages );
			this.Controls.Add( this.statusBar );
			this.Controls.Add( this.lbSerialPort );
			this.Controls.Add( this.menuStrip );
			this.Controls.Add( this.pictureLogoZenvira );
			this.Controls.Add( this.dgAquisitions );
			this.Controls.Add( this.buttonReadMeasures );
			this.Controls.Add( this.buttonSaveMeasures );
			this.Controls.Add( this.buttonCloseWindow );
			this.Controls.Add( this.progressBar );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MainMenuStrip = this.menuStrip;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainWindow";
			this.Text = "AZBCRONO31 DigitalTimer DataAquisition";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.MainWindow_FormClosed );
			this.Load += new System.EventHandler( this.MainWindow_Load );
			((System.ComponentModel.ISupportInitialize)(this.dgAquisitions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureLogoZenvira)).EndInit();
			this.statusBar.ResumeLayout( false );
			this.statusBar.PerformLayout();
			this.gbInfoDigitalTimer.ResumeLayout( false );
			this.gbInfoDigitalTimer.PerformLayout();
			this.menuStrip.ResumeLayout( false );
			this.menuStrip.PerformLayout();
			this.gbInfoReadMeasures.ResumeLayout( false );
			this.gbInfoReadMeasures.PerformLayout();
			this.gbInfoMemAquisition.ResumeLayout( false );
			this.gbInfoMemAquisition.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
        }
        #endregion
    }
}
