namespace dao {
	using System.Runtime.InteropServices;

	/// <summary>
	/// The DAO base interface that _DBEngine derives from; no member of it is called.
	/// </summary>
	[ComImport, Guid("0000000A-0000-0010-8000-00AA006D2EA4"), TypeIdentifier]
	public interface _DAO {
	}
}
