using System;
using System.Security.Principal;

namespace Selriren.Base.Interfaces.Security
{
	/// <summary>
	/// Represents any security object that owns access rights, such as operator, department, or post.
	/// </summary>
	[Serializable]
	public struct ZalviniaPrincipalInfo : IPrincipal
	{
		/// <summary>
		/// Shared "no principal" value with id 0 and empty table name; it compares equal to any
		/// other instance with those two values.
		/// </summary>
		static readonly ZalviniaPrincipalInfo s_nobody
			= new ZalviniaPrincipalInfo(String.Empty, String.Empty, 0, ZalviniaPrincipalType.Unknown);
		
		readonly GenericIdentity identity;
		readonly int id;
		readonly string name;
		readonly ZalviniaPrincipalType principalType;
		readonly string tableName;

		#region IPrincipal Members

		public IIdentity Identity
		{
			get { return identity; }
		}

		public bool IsInRole( string role )
		{
			throw new NotSupportedException();
		}

		#endregion

		/// <summary>
		/// Initializes a new instance of <see cref="ZalviniaPrincipalInfo"/>.
		/// </summary>
		/// <param name="name"><see cref="Name"/> property.</param>
		/// <param name="tableName"><see cref="TableName"/> property.</param>
		/// <param name="id"><see cref="Id"/> property.</param>
		/// <param name="principalType"><see cref="PrincipalType"/> property.</param>
		public ZalviniaPrincipalInfo( string name, string tableName, int id, ZalviniaPrincipalType principalType )
		{
			this.name = name;
			this.tableName = tableName;
			this.id = id;
			this.principalType = principalType;
			
			// Only operators get an identity; for every other principal type Identity returns
			// null.
			if( this.principalType == ZalviniaPrincipalType.Operator )
				identity = new GenericIdentity( this.name );
			else
				identity = null;
		}

		/// <summary>
		/// Gets the principal name.
		/// </summary>
		/// <value>
		/// The principal name.
		/// </value>
		public string Name
		{ get { return name; } }

		/// <summary>
		/// Gets the name of grant page table.
		/// </summary>
		/// <value>
		/// The grant page table name.
		/// </value>
		public string TableName
		{ get { return tableName; } }

		/// <summary>
		/// Gets the principal identifier.
		/// </summary>
		/// <value>
		/// The principal identifier.
		/// </value>
		public int Id
		{ get { return id; } }

		/// <summary>
		/// Gets the principal type.
		/// </summary>
		/// <value>
		/// The principal type.
		/// </value>
		public ZalviniaPrincipalType PrincipalType
		{ get { return principalType; } }

		/// <summary>
		/// Equality uses only table name and id, so two principals with different names or types
		/// but the same table and id are equal. A non-null argument of another type throws rather
		/// than returning false.
		/// </summary>
		public override bool Equals( object obj )
		{
			if( obj != null )
			{
				if( obj is ZalviniaPrincipalInfo )
				{
					ZalviniaPrincipalInfo pi = (ZalviniaPrincipalInfo) obj;
					return ( pi.tableName == this.tableName ) && ( pi.id == this.id );
				}
				else
					throw new ArgumentException();
			}
			else
				return false;
		}

		/// <summary>
		/// Hashes on id alone, which stays consistent with Equals because equal instances always
		/// share an id.
		/// </summary>
		public override int GetHashCode()
		{
			return id.GetHashCode();
		}

		/// <summary>
		/// Goes through object.Equals, which boxes both values and calls the override above.
		/// </summary>
		public static bool operator ==( ZalviniaPrincipalInfo info1, ZalviniaPrincipalInfo info2 )
		{
			return Equals( info1, info2 );
		}

		public static bool operator !=( ZalviniaPrincipalInfo info1, ZalviniaPrincipalInfo info2 )
		{
			return !Equals( info1, info2 );
		}

		/// <summary>
		/// Empty <see cref="ZalviniaPrincipalInfo"/> object.
		/// </summary>
		public static ZalviniaPrincipalInfo Nobody
		{ get { return s_nobody; } }

	}
}
