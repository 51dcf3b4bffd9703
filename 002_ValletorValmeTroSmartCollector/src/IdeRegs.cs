namespace Valletor.ValmeTro.SmartCollector
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// IDE 寄存器（SMART 命令的输入），8 字节；WmiHelper 的结构只用到它的大小
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1, Size=8)]
	internal struct IdeRegs
	{
	}

	/// <summary>
	/// IDENTIFY DEVICE 返回的 512 字节扇区；WmiHelper 的结构只用到它的大小
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1, Size=512)]
	internal struct IdSector
	{
	}
}
