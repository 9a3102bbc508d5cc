/*
 * A principal exposing its info, its parent principals and a PrincipalRemoving event.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Selriren.Base.Interfaces.Security
{
	public interface IZalviniaPrincipal
	{
		ZalviniaPrincipalInfo Info {get;}
		ICollection<ZalviniaPrincipalInfo> Parents {get;}
		event EventHandler PrincipalRemoving;
	}
}
