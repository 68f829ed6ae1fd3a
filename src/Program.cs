using System;
using System.Windows.Forms;

namespace Quasatix
{
	internal static class Program
	{
		/// <summary>
		/// Run keeps the message loop going until the main form closes, which ends the program.
		/// </summary>
		[MTAThread]
		private static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
