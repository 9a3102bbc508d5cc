using System;
using System.Collections.Generic;

namespace Selriren.Base.Interfaces.Security
{
	/// <summary>
	/// Storage for a security object's access control list.
	/// </summary>
	[Serializable]
	public class AccessControlList : ISecurityModel
	{
		/// <summary>
		/// All four references are kept as passed, so the caller and this list share the same
		/// dictionary and array.
		/// </summary>
		readonly AccessRight[] accessRightRights;
		/// <summary>
		/// Keyed by ZalviniaPrincipalInfo, so lookups match on table name and id only.
		/// </summary>
		readonly Dictionary<ZalviniaPrincipalInfo, AccessControlInfo> acl;
		readonly AccessControlInfo defaultAccessControl;
		readonly SecureObjectInfo info;

		/// <summary>
		/// Creates a new instance of <see cref="AccessControlList"/>.
		/// </summary>
		/// <param name="info">Information about this object.</param>
		/// <param name="acl">A dictionary of allowed and denied rights for each security object.</param>
		/// <param name="accessRightRights">A collection of access rights.</param>
		/// <param name="defaultAccessControl">Default access control.</param>
		public AccessControlList( SecureObjectInfo info, Dictionary<ZalviniaPrincipalInfo, AccessControlInfo> acl,
			AccessRight[] accessRightRights, AccessControlInfo defaultAccessControl )
		{
			this.info = info;
			this.acl = acl;
			this.accessRightRights = accessRightRights;
			this.defaultAccessControl = defaultAccessControl;
		}

		/// <summary>
		/// Information about this object.
		/// </summary>
		public SecureObjectInfo Info
		{
			get { return info; }
		}
		
		/// <summary>
		/// Access control list.
		/// </summary>
		public Dictionary<ZalviniaPrincipalInfo, AccessControlInfo> Acl
		{
			get { return acl; }
		}
		
		/// <summary>
		/// The list of access rights defined for this object.
		/// </summary>
		public AccessRight[] AccessRightRights
		{
			get { return accessRightRights; }
		}

		/// <summary>
		/// Default access control settings for this object.
		/// </summary>
		public AccessControlInfo DefaultAccessControl
		{
			get { return defaultAccessControl; }
		}

	}
}
