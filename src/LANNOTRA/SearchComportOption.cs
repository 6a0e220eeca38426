using System.Collections;

namespace LANNOTRA
{
	public class SearchComportOption
	{
		public short portNumber;

		public short startAddress;
		public short endAddress;

		public short useTimeout;
		public bool noChecksum;
		public bool needChecksum;

		public bool useDCON;
		public bool useRTU;
		public bool useASCII;

		public bool useN81;
		public bool useN82;
		public bool useEven;
		public bool useOdd;

		public bool needRTSToggle;
		public bool needSetRTS;

		public ArrayList baudrate = new ArrayList();

		public SearchComportOption()
		{
			portNumber = 1;
			startAddress = 0;
			// The default scan covers every address from 0 through 255.
			endAddress = 255;

			useTimeout = 300;
			noChecksum = true;
			needChecksum = false;

			useDCON = true;
			useRTU = false;
			useASCII = false;

			useN81 = true;
			useN82 = false;
			useEven = false;
			useOdd = false;

			needRTSToggle = false;
			needSetRTS = false;

			baudrate.Add( 10 );
			// Each entry is one baud rate to test; the list holds boxed integers, so a reader must
			// cast each item back to int.
			baudrate.Add( 6 );
		}
	}
}
