// The start: plays the phone for Practice Tree (Phone.cs). Commands on standard input, one a line; the screen after each.
using System;

namespace Device
{
	class Program
	{
		static void Main()
		{
			Phone phone = new Phone();
			Console.Write(phone.Start());
			string line;
			while (!phone.Ended && (line = Console.ReadLine()) != null)
			{
				Console.Write(phone.Command(line));
			}
		}
	}
}
