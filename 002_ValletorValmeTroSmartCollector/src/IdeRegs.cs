namespace Valletor.ValmeTro.SmartCollector
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// IDE 寄存器（SMART 命令的输入）
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct IdeRegs
	{
		public byte bFeaturesReg;
		public byte bSectorCountReg;
		public byte bSectorNumberReg;
		public byte bCylLowReg;
		public byte bCylHighReg;
		public byte bDriveHeadReg;
		public byte bCommandReg;
		public byte bReserved;
	}

	/// <summary>
	/// IDENTIFY DEVICE 返回的 512 字节扇区
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1, Size=512)]
	internal struct IdSector
	{
		public ushort wGenConfig;
		public ushort wNumCyls;
		public ushort wReserved;
		public ushort wNumHeads;
		public ushort wBytesPerTrack;
		public ushort wBytesPerSector;
		public ushort wSectorsPerTrack;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
		public ushort[] wVendorUnique;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=20)]
		public byte[] sSerialNumber;
		public ushort wBufferType;
		public ushort wBufferSize;
		public ushort wECCSize;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
		public byte[] sFirmwareRev;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=40)]
		public byte[] sModelNumber;
		public ushort wMoreVendorUnique;
		public ushort wDoubleWordIO;
		public ushort wCapabilities;
		public ushort wReserved1;
		public ushort wPIOTiming;
		public ushort wDMATiming;
		public ushort wBS;
		public ushort wNumCurrentCyls;
		public ushort wNumCurrentHeads;
		public ushort wNumCurrentSectorsPerTrack;
		public uint ulCurrentSectorCapacity;
		public ushort wMultSectorStuff;
		public uint ulTotalAddressableSectors;
	}
}
