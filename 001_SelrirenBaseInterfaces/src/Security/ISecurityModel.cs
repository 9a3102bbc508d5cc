/*
 * Describes a secure object's access settings: its info, a principal-to-control map, rights and a
 * default control.
 */
using System.Security;
using System.Security.Permissions;
using System.Collections.Generic;

namespace Selriren.Base.Interfaces.Security
{
	public interface ISecurityModel
	{
		SecureObjectInfo Info {get;}		
		Dictionary<ZalviniaPrincipalInfo, AccessControlInfo> Acl {get;}		
        AccessRight[] AccessRightRights { get; }
		AccessControlInfo DefaultAccessControl {get;}
	}
}
