using System;

namespace Selriren.Base.Interfaces.Security
{
	/// <summary>
	/// Specifies when the operators are permitted to view and work with the objects.
	/// </summary>
	[Serializable]
	public class AccessControlInfo
	{
		/// <summary>
		/// Shared instance with zero masks; it is not read-only, so setting its masks changes it
		/// for every user of Empty.
		/// </summary>
		static readonly AccessControlInfo s_empty = new AccessControlInfo( 0, 0, false );
		
		readonly int inheritedAllowMask;
		readonly int inheritedDenyMask;
		readonly bool readOnly;
		int allowMask;
		int denyMask;

		/// <summary>
		/// Initializes a new instance of <see cref="AccessControlInfo"/>.
		/// </summary>
		/// <param name="allowMask"><see cref="AllowMask"/> value.</param>
		/// <param name="denyMask"><see cref="DenyMask"/> value.</param>
		/// <param name="readOnly"><see cref="ReadOnly"/> value.</param>
		public AccessControlInfo( int allowMask, int denyMask, bool readOnly )
		{
			this.allowMask = allowMask;
			this.denyMask = denyMask;
			this.readOnly = readOnly;
			inheritedAllowMask = 0;
			inheritedDenyMask = 0;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="AccessControlInfo"/>.
		/// </summary>
		/// <param name="accessControl">Access control settings.</param>
		/// <param name="inheritedAllowMask"><see cref="InheritedAllowMask"/> value.</param>
		/// <param name="inheritedDenyMask"><see cref="InheritedDenyMask"/> value.</param>
		public AccessControlInfo(AccessControlInfo accessControl, int inheritedAllowMask, int inheritedDenyMask )
		{
			// Copies only the own masks and the read-only flag; inherited masks of the source are
			// replaced by the given ones. A null source throws.
			this.allowMask = accessControl.allowMask;
			this.denyMask = accessControl.denyMask;
			this.readOnly = accessControl.readOnly;
			this.inheritedAllowMask = inheritedAllowMask;
			this.inheritedDenyMask = inheritedDenyMask;
		}

		/// <summary>
		/// Gets the empty <see cref="AccessControlInfo"/> object.
		/// </summary>
		/// <value>The empty <see cref="AccessControlInfo"/> object.</value>
		public static AccessControlInfo Empty
		{ get { return s_empty; } }

		/// <summary>
		/// Gets or sets a bit mask that keeps the privileges each <see cref="ZalviniaPrincipalInfo"/> has.
		/// </summary>
		/// <value>An allow mask.</value>
		public int AllowMask
		{
			get { return allowMask; }
			set
			{
				// Read-only sets refuse changes to the own masks; inherited masks have no setters
				// at all.
				if( readOnly ) throw new ApplicationException();
				allowMask = value;
			}
		}

		/// <summary>
		/// Gets or sets a bit mask that keeps the privileges each <see cref="ZalviniaPrincipalInfo"/> has ban.
		/// </summary>
		/// <value>A deny mask.</value>
		public int DenyMask
		{
			get { return denyMask; }
			set
			{
				if( readOnly ) throw new ApplicationException();
				denyMask = value;
			}
		}

		/// <summary>
		/// Gets a bit mask that keeps the privileges each <see cref="ZalviniaPrincipalInfo"/> has.
		/// </summary>
		public int InheritedAllowMask
		{
			get { return inheritedAllowMask; }
		}

		/// <summary>
		/// Gets a bit mask that keeps the privileges each <see cref="ZalviniaPrincipalInfo"/> has ban.
		/// </summary>
		public int InheritedDenyMask
		{
			get { return inheritedDenyMask; }
		}

		/// <summary>
		/// Gets a value indicating the set of rights is read-only.
		/// </summary>
		public bool ReadOnly
		{
			get { return readOnly; }
		}

		/// <summary>
		/// Gets a value indicating the set of rights is empty.
		/// </summary>
		/// <value>Empty</value>
		public bool IsEmpty
		{
			// Looks only at the own masks; inherited masks do not make a set non-empty.
			get { return ( allowMask == 0 ) && ( denyMask == 0 ); }
		}
	}
}
