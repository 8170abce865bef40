/*
 * Declares a COM-imported interface, inheriting from _DAO, that exposes only the call compacting a
 * source database into a destination file.
 */
namespace dao {
	using System.Runtime.InteropServices;
	using System;
	using System.Reflection;

	[ComImport, Guid("00000021-0000-0010-8000-00AA006D2EA4"), TypeIdentifier, DefaultMember("Workspaces")]
	public interface _DBEngine : _DAO {
		/// <summary>
		/// The optional locale and options arguments can be omitted by callers.
		/// </summary>
		[DispId(1610809354)]
		void CompactDatabase([In, MarshalAs(UnmanagedType.BStr)] string SrcName, [In, MarshalAs(UnmanagedType.BStr)] string DstName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object DstLocale, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Options, [In, Optional, MarshalAs(UnmanagedType.Struct)] object SrcLocale);
	}
}
