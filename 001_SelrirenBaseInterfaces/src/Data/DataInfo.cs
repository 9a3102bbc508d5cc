/*
 * Pairs a DataSet with a version Guid as an immutable value, switching a non-null set to binary
 * remoting format on construction.
 */
using System;
using System.Data;

namespace Selriren.Base.Interfaces.Data
{
	[Serializable]
	public struct DataInfo
	{
		private readonly DataSet dataSet;
		private readonly Guid version;

		public DataInfo(DataSet dataSet, Guid version) 
		{
			this.dataSet = dataSet;
			this.version = version;
			if(this.dataSet != null)
				this.dataSet.RemotingFormat = SerializationFormat.Binary;
		}

		/// <summary>
		/// Empty holds a null set and Guid.Empty, the same field values as default(DataInfo).
		/// </summary>
		public static DataInfo Empty { get { return s_empty; } }

		public DataSet DataSet { get { return dataSet; } }
		
		public Guid Version { get { return version; } }

		private static readonly DataInfo s_empty = new DataInfo(null, Guid.Empty);
	}
}
