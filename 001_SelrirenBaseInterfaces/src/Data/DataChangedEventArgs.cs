/*
 * Carries a change set: two version Guids plus separate DataSets of deleted, added and modified
 * rows, any of which may be null. Every DataSet it holds is switched to binary remoting format.
 * The copy constructor deep-copies the sets, so the new instance shares none of them with its
 * source.
 */
using System;
using System.Data;

namespace Selriren.Base.Interfaces.Data
{
	[Serializable]
	public class DataChangedEventArgs : EventArgs
	{
		#region Private fields

		private readonly Guid updatableVersion;
		private readonly Guid currentVersion;
		private readonly DataSet deleted;
		private readonly DataSet added;
		private readonly DataSet modified;

		#endregion

		#region .ctor
		/// <summary>
		/// Keeps the caller's DataSet references as given, so the format change below also alters
		/// the caller's objects.
		/// </summary>
		public DataChangedEventArgs (Guid updatableVersion, Guid currentVersion, DataSet deleted, DataSet added, DataSet modified) 
		{
			this.updatableVersion = updatableVersion;
			this.currentVersion = currentVersion;
			this.deleted = deleted;
			this.added = added;
			this.modified = modified;

			// Null sets are skipped. RemotingFormat governs how a DataSet is serialized, here
			// binary instead of the default XML.
			if (this.deleted != null) this.deleted.RemotingFormat = System.Data.SerializationFormat.Binary;
			if (this.added != null) this.added.RemotingFormat = System.Data.SerializationFormat.Binary;
			if (this.modified != null) this.modified.RemotingFormat = System.Data.SerializationFormat.Binary;
		}

		public DataChangedEventArgs (DataChangedEventArgs e) 
		{
			updatableVersion = e.updatableVersion;
			currentVersion = e.currentVersion;
			// DataSet.Copy duplicates structure and rows, so edits to the copy do not reach the
			// source args; a null set stays null.
			deleted = e.deleted != null ? e.deleted.Copy() : null;
			added = e.added != null ? e.added.Copy() : null;
			modified = e.modified != null ? e.modified.Copy() : null;

			if (deleted != null) deleted.RemotingFormat = System.Data.SerializationFormat.Binary;
			if (added != null) added.RemotingFormat = System.Data.SerializationFormat.Binary;
			if (modified != null) modified.RemotingFormat = System.Data.SerializationFormat.Binary;
		}

		#endregion

		#region Public Properties

		public Guid UpdatableVersion { get { return updatableVersion; } }

		public Guid CurrentVersion { get { return currentVersion; } }

		public DataSet Deleted { get { return deleted; } }

		public DataSet Added { get { return added; } }

		public DataSet Modified { get { return modified; } }

		#endregion

		#region Overriden methods

		/// <summary>
		/// Includes the current clock time, so two calls on the same instance give different
		/// strings.
		/// </summary>
		public override string ToString ()
		{
			return string.Format ("[changeset]{0}: CurrentVersion = {1}; UpdatableVersion = {2}", System.DateTime.Now, this.currentVersion, this.updatableVersion);
		}
		#endregion
	}
}
