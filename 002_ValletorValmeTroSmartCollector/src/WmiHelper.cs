/*
 * Declares byte-packed structs for marshalling native drive command buffers: an input block
 * carrying register values and a drive number, and an output block carrying a driver status record
 * followed by an identification sector.
 */
namespace Valletor.ValmeTro.SmartCollector
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Pack=1 removes padding, so each field follows the previous one byte for byte in native
    /// memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal struct SendCmdInParams
    {
        public uint cBufferSize;
        public IdeRegs irDriveRegs;
        public byte bDriveNumber;
        /// <summary>
        /// ByValArray with SizeConst marshals this array inline as exactly three bytes rather than
        /// as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
        public byte[] bReserved;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public uint[] dwReserved;
        public byte bBuffer;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal struct DriverStatus
    {
        public byte bDriverError;
        public byte bIDEStatus;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
        public byte[] bReserved;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
        public uint[] dwReserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal struct SendCmdOutParams
    {
        public uint cBufferSize;
        public global::Valletor.ValmeTro.SmartCollector.DriverStatus DriverStatus;
        public IdSector bBuffer;
    }
}
