using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace wgssSTU
{
    /// <summary>
    /// COM interop declaration for the Wacom STU library. The Guid and DispId values must match the
    /// registered type library exactly or calls fail at run time.
    /// </summary>
    [ComImport, TypeLibType(4160), Guid("200021D5-E224-4C70-A8CB-A62E90183DA9")]
    public interface IInformation
    {
        [DispId(2817)]
        string modelName { [DispId(2817)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

    [ComImport, Guid("20009A29-0C7E-44D5-9A06-960958F032FB"), TypeLibType(4160)]
    public interface IPenDataTimeCountSequence : wgssSTU.IPenData
    {
        [DispId(3329)]
        bool rdy { [DispId(3329)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(3330)]
        byte sw { [DispId(3330)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(3331)]
        ushort pressure { [DispId(3331)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(3332)]
        ushort x { [DispId(3332)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(3333)]
        ushort y { [DispId(3333)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        /// <summary>
        /// The time count is a ushort, so it wraps after 65535; when deltas are computed across
        /// samples, that wrap has to be handled.
        /// </summary>
        [DispId(9729)]
        ushort timeCount { [DispId(9729)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(9730)]
        ushort sequence { [DispId(9730)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// Wraps two pen data samples delivered together from an encrypted report.
    /// </summary>
    [ComImport, Guid("20007929-8A2A-49DF-8B6D-38B71F8991AB"), TypeLibType(4160)]
    public interface IPenDataEncrypted
    {
        [DispId(3842)]
        wgssSTU.IPenData penData1 { [DispId(3842)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(3843)]
        wgssSTU.IPenData penData2 { [DispId(3843)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

    [ComImport, Guid("200028BD-1A2E-4C77-BEBB-EBEF8989EFEA"), TypeLibType(4160)]
    public interface ICapability
    {
		/// <summary>
		/// The maximum horizontal value the tablet reports.
		/// </summary>
		[DispId(3073)]
        ushort tabletMaxX { [DispId(3073)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		/// <summary>
		/// The maximum vertical value the tablet reports.
		/// </summary>
        [DispId(3074)]
        ushort tabletMaxY { [DispId(3074)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		/// <summary>
		/// The maximum pressure value the tablet reports.
		/// </summary>
        [DispId(3075)]
        ushort tabletMaxPressure { [DispId(3075)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		/// <summary>
		/// The width of the active area of the display.
		/// </summary>
        [DispId(3076)]
        ushort screenWidth { [DispId(3076)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		/// <summary>
		/// The height of the active area of the display.
		/// </summary>
        [DispId(3077)]
        ushort screenHeight { [DispId(3077)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

	/// <summary>
	/// Pen Data.
	/// </summary>
    [ComImport, Guid("20003BCE-8DD9-43AD-819B-F746171CA1EC"), TypeLibType(4160)]
    public interface IPenData
    {
		/// <summary>
		/// The switch state of the pen nearest to point (<see cref="x"/>, <see cref="y"/>).
		/// <remark>Each bit corresponds to a particular switch on the nearest pen. The meaning of the switch bit mask varies from one pen to another. Please consult the documentation supplied with the STU SDK for details.</remark>
		/// </summary>
        [DispId(3330)]
        byte sw { [DispId(3330)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		/// <summary>
		/// The pressure of the pen nearest to point (<see cref="x"/>, <see cref="y"/>).
		/// </summary>
        [DispId(3331)]
        ushort pressure { [DispId(3331)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		/// <summary>
		/// Contains the most recent horizontal coordinate value reported by the tablet for the pen nearest to point (<see cref="x"/>, <see cref="y"/>).
		/// <remark>Rescaling the value to desired units is the responsibility of the host application. This value is undefined if <see cref="sw"/> is zero.</remark>
		/// </summary>
        [DispId(3332)]
        ushort x { [DispId(3332)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		/// <summary>
		/// Contains the most recent vertical coordinate value reported by the tablet for the pen nearest to point (<see cref="x"/>, <see cref="y"/>).
		/// <remark>Rescaling the value to desired units is the responsibility of the host application. This value is undefined if <see cref="sw"/> is zero.</remark>
		/// </summary>
        [DispId(3333)]
        ushort y { [DispId(3333)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
