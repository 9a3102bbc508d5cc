using System;

namespace Selriren.Base.Interfaces.Security
{
	/// <summary>
	/// Information about a single secure object.
	/// </summary>
	[Serializable]
	public class SecureObjectInfo
	{
		/// <summary>
		/// Plain holder; values are stored as given without checks for null names or ids.
		/// </summary>
		readonly int id;
		readonly string name;
		readonly string tableName;

		/// <summary>
		/// Initializes a new instance of <see cref="SecureObjectInfo"/>.
		/// </summary>
		/// <param name="name"><see cref="Name"/> property.</param>
		/// <param name="tableName"><see cref="TableName"/> property.</param>
		/// <param name="id"><see cref="Id"/> property.</param>
		public SecureObjectInfo( string name, string tableName, int id )
		{
			this.name = name;
			this.tableName = tableName;
			this.id = id;
		}

		/// <summary>
		/// Gets the secure object name.
		/// </summary>
		/// <value>
		/// The secure object name.
		/// </value>
		public string Name
		{ get { return name; } }

		/// <summary>
		/// Gets the name of database table that owns object access rights.
		/// </summary>
		/// <value>
		/// The grant page table name.
		/// </value>
		public string TableName
		{ get { return tableName; } }
		
		/// <summary>
		/// Gets the secure object identifier.
		/// </summary>
		/// <value>
		/// The secure object identifier.
		/// </value>
		public int Id
		{ get { return id; } }

	}
}
