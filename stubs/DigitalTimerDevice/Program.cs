// Stand-in for the DigitalTimer timing device, which is hardware. It reads the device's state from
// a plain state file and answers each 4-byte request (23 03 CMD 0A) on stdin with its 10-byte reply
// frames on stdout; stubs/digitaltimer.sh puts it behind a pseudo-terminal at /dev/ttyACM0.
using System;
using System.Collections.Generic;
using System.IO;

namespace DigitalTimerDevice
{
	static class Program
	{
		static Dictionary<string, uint[]> state = new Dictionary<string, uint[]>();
		static Stream output;

		static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: DigitalTimerDevice.exe STATEFILE");
				return 2;
			}
			foreach (string line in File.ReadAllLines(args[0]))
			{
				string[] words = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length > 0)
				{
					uint[] values = new uint[words.Length - 1];
					for (int i = 0; i < values.Length; i++)
						values[i] = uint.Parse(words[i + 1]);
					state[words[0]] = values;
				}
			}

			Stream input = Console.OpenStandardInput();
			output = Console.OpenStandardOutput();
			byte[] request = new byte[4];
			int count = 0, b;
			while ((b = input.ReadByte()) >= 0)
			{
				// A request starts with 23; anything before that is skipped.
				if (count == 0 && b != 0x23)
					continue;
				request[count++] = (byte)b;
				if (count == 4)
				{
					count = 0;
					if (request[1] == 0x03 && request[3] == 0x0A)
						Answer(request[2]);
				}
			}
			return 0;
		}

		static uint Value(string key, int index)
		{
			uint[] values;
			return state.TryGetValue(key, out values) && index < values.Length ? values[index] : 0;
		}

		static void Answer(byte command)
		{
			uint active = Value("state", 0);
			string function = "F" + ((int)active - 1);	// state codes 2, 3, 4 are F1, F2, F3
			// A function's values: config index, sensors/events, then its stored times in us.
			// N, the last measure frame's index, is 0 when it has none.
			uint last = state.ContainsKey(function) && state[function].Length > 3 ? (uint)state[function].Length - 3 : 0;
			switch (command)
			{
				case 0x01:
					Send(0x02, Value("hard", 0), Value("hard", 1), Value("firm", 0), Value("firm", 1), 0);
					break;
				case 0x07:
					uint millivolts = Value("coil", 0);
					Send(0x08, active, millivolts >> 8, millivolts, Value("sensors", 0), Value("coil", 1));
					break;
				case 0x05:
					Send(0x06, active, 0, Value(function, 0), Value(function, 1), 0);
					break;
				case 0x09:
					Send(0x0A, active, Value(function, 0), last, 0, 0);
					break;
				case 0x03:
					for (uint idx = 0; last != 0 && idx <= last; idx++)
					{
						uint time = Value(function, 2 + (int)idx);
						Send(0x04, idx, time >> 24, time >> 16, time >> 8, time);
					}
					break;
				case 0x0B:
					// STB, F1, F2, F3, STB ...
					state["state"] = new uint[] { active >= 4 ? 1 : active + 1 };
					break;
			}
		}

		static void Send(byte reply, uint b3, uint b4, uint b5, uint b6, uint b7)
		{
			byte[] frame = { 0x24, 0x08, reply, (byte)b3, (byte)b4, (byte)b5, (byte)b6, (byte)b7, 0x00, 0x0A };
			output.Write(frame, 0, frame.Length);
			output.Flush();
		}
	}
}
