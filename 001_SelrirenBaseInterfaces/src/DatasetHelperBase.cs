/*
 * Static helpers for DataSet work: finding a row by key even after it was deleted, tracing a
 * dataset's contents or its old and new row versions, renaming tables by position, and shrinking a
 * dataset to its changed rows before its schema is rebuilt. Every dump method returns at once
 * unless GlobalsBase.TraceDataSets is true. The one-argument dump methods write through the
 * IndentedTextWriter overloads into an in-memory Unicode buffer and trace that text as one
 * message.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;

namespace Selriren.Base.Interfaces
{
	using System.CodeDom.Compiler;
	using Gettext = Selriren.Base.Utils.Localization.LocalizationProvider;

	public class DatasetHelperBase
	{
		/// <summary>
		/// Keys must be given in the order of the table's primary-key columns. Rows.Find needs the
		/// table to have a primary key, and it does not return deleted rows, which is why a miss
		/// falls back to a search among deleted rows.
		/// </summary>
		public static DataRow GetRow(DataSet dataset, string tableName, params object[] keys)
		{
			DataTable table = dataset.Tables[tableName];

			if ( table == null )
			{
				StringBuilder str = new StringBuilder();
				str.AppendFormat( "no table with name {0} in dataset", tableName );
				throw new ArgumentException( str.ToString(), "tableName" );
			}

			DataRow row = table.Rows.Find( keys );

			if( row == null )
			{
				StringBuilder filter = new StringBuilder( 100 );
				// Builds the filter from the keys. For example, keys (5, "O'Neil") over key
				// columns ID and NAME give ID=5 AND NAME='O''Neil'.
				for( int i = 0; i < table.PrimaryKey.Length; i++ )
				{
					if( i > 0 ) filter.Append( " AND " );
					DataColumn column = table.PrimaryKey[i];
					// Text values are quoted, with their quotes doubled, as the filter syntax asks.
					string key = keys[i] as string;
					filter.AppendFormat( "{0}={1}", column.ColumnName, key == null ? keys[i] : "'" + key.Replace( "'", "''" ) + "'" );
				}

				StringBuilder sort = new StringBuilder( 100 );
				for( int i = 0; i < table.PrimaryKey.Length; i++ )
				{
					if( i > 0 ) sort.Append( ", " );
					DataColumn column = table.PrimaryKey[i];
					sort.AppendFormat( "{0}", column.ColumnName );
				}

				// DataViewRowState.Deleted limits Select to deleted rows. When several match, the
				// first in key-column order is returned. When none match, the result is still
				// null.
				DataRow[] rows = table.Select( filter.ToString(), sort.ToString(), DataViewRowState.Deleted );
				if( rows.Length > 0 ) row = rows[0];
			}

			return row;
		}

		public static void Dump( DataSet ds, IndentedTextWriter tw )
		{
			if( GlobalsBase.TraceDataSets == false )
				return;

			if( ds == null )
			{
				System.Diagnostics.Trace.WriteLine( System.DateTime.Now.ToString() + ": " + "DatasetHelperBase.Dump(DataSet ds, IndentedTextWriter tw) -> dataset is null" );
				return;
			}

			foreach( DataTable table in ds.Tables )
			{
				tw.WriteLine( "Table: " + table.TableName );
				// Each table's rows are indented under its name. The finally block restores the
				// indent even if a write throws, so later tables are not shifted.
				tw.Indent++;
				try
				{
					foreach( DataColumn column in table.Columns )
					{
						tw.Write( column.ColumnName + "\t" );
					}
					tw.WriteLine( "" );
					foreach( DataRow row in table.Rows )
					{
						// A deleted row has no Current version, and reading that version throws.
						// Deleted rows therefore print their Original values instead.
						if( row.RowState != DataRowState.Deleted )
						{
							foreach( DataColumn column in table.Columns )
							{
								tw.Write( row[column, DataRowVersion.Current] + "\t" );
							}
						}
						else
						{
							foreach( DataColumn column in table.Columns )
							{
								tw.Write( row[column, DataRowVersion.Original] + "\t" );
							}
						}

						// Each row line ends with its RowState, so deleted, added and modified
						// rows can be told apart.
						tw.WriteLine( " " + row.RowState.ToString() );
					}
				}
				finally          
				{                
					tw.Indent--; 
				}                
			}
		}
		public static void Dump( DataSet ds )
		{
			if( GlobalsBase.TraceDataSets == false )
				return;

			if( ds == null )
			{
				System.Diagnostics.Trace.WriteLine( System.DateTime.Now.ToString() + ": " + "DatasetHelperBase.Dump(DataSet ds) -> dataset is null" );
				return;
			}

			using( MemoryStream ms = new MemoryStream() )
				using( TextWriter tw = new StreamWriter( ms, Encoding.Unicode ) )
				using( IndentedTextWriter itw = new IndentedTextWriter( tw ) )
			{
				DatasetHelperBase.Dump( ds, itw );
				// Both writers are flushed before ToArray. Without this, text still buffered in
				// them would be missing from the traced message.
				itw.Flush();
				tw.Flush();
				System.Diagnostics.Trace.WriteLine( 
					System.DateTime.Now.ToString()
					+ ": DatasetHelperBase.Dump(DataSet ds) -> " 
					+ Encoding.Unicode.GetString( ms.ToArray() )
					);
			}
		}

		public static void DumpDiff(DataSet ds, IndentedTextWriter tw )
		{
			if( GlobalsBase.TraceDataSets == false )
				return;

			if( ds == null )
			{
				System.Diagnostics.Trace.WriteLine( System.DateTime.Now.ToString() + ": " + "DatasetHelperBase.DumpDiff(DataSet ds, IndentedTextWriter tw) -> dataset is null" );
				return;
			}

			foreach( DataTable table in ds.Tables )
			{
				tw.WriteLine( "Table: " + table.TableName );
				tw.Indent++;
				try
				{
					foreach( DataColumn column in table.Columns )
					{
						tw.Write( column.ColumnName + "\t" );
					}
					tw.WriteLine( "" );
					foreach( DataRow row in table.Rows )
					{
						// Rows added since the last AcceptChanges have no Original version. All
						// old versions are printed in this first pass and all new versions in the
						// second pass, so the two lines for one row are not next to each other.
						if( row.HasVersion( DataRowVersion.Original ) )
						{
							tw.Write( "(old) " );
							foreach( DataColumn column in table.Columns )
							{
								tw.Write( row[column, DataRowVersion.Original] + "\t" );
							}
							tw.WriteLine( "" );
						}
						else
						{
							tw.WriteLine( "no old version" );
						}
					}

					foreach( DataRow row in table.Rows )
					{
						// Deleted rows have no Current version and fall to the "no current
						// version" branch.
						if( row.HasVersion( DataRowVersion.Current ) )
						{
							tw.Write( "(new) " );
							foreach( DataColumn column in table.Columns )
							{
								tw.Write( row[column, DataRowVersion.Current] + "\t" );
							}
							tw.WriteLine( "" );
						}
						else
						{
							tw.WriteLine( "no current version" );
						}
					}
				}
				finally
				{
					tw.Indent--;
				}
			}
		}

		public static void DumpTraceDiff(DataSet ds)
		{
			if( GlobalsBase.TraceDataSets == false )
				return;

			if( ds == null )
			{
				System.Diagnostics.Trace.WriteLine( System.DateTime.Now.ToString() + ": " + "DatasetHelperBase.DumpTraceDiff(DataSet ds) -> dataset is null" );
				return;
			}

			using( MemoryStream ms = new MemoryStream() )
				using( TextWriter tw = new StreamWriter( ms, Encoding.Unicode ) )
				using( IndentedTextWriter itw = new IndentedTextWriter( tw ) )
			{
				DatasetHelperBase.DumpDiff( ds, itw );
				itw.Flush();
				tw.Flush();
				System.Diagnostics.Trace.WriteLine( 
					System.DateTime.Now.ToString()
					+ ": DatasetHelperBase.DumpTraceDiff(DataSet ds) -> " 
					+ Encoding.Unicode.GetString( ms.ToArray() )
					);
			}
		}

		//******************************************************************
		public static void RenameTables(DataSet ds, string[] table_names)
		{
			// On a count mismatch the exception lists the wanted names and reports the calling
			// method, taken from stack frame 1.
			if( ds.Tables.Count != table_names.Length )
			{
				string strTables = "";
				foreach(string strTable in table_names)
				{
					strTables += string.Format( "[{0}]", strTable );
				}

				System.Diagnostics.StackTrace a_stack_trace = new System.Diagnostics.StackTrace( true );
				System.Diagnostics.StackFrame a_stack_frame = a_stack_trace.GetFrame(1);
				throw new Exception( "present DataSet tables count doesn't equals strings array count" + "\r\n\r\n" +
					"method: " + a_stack_frame.GetMethod().Name + "\r\n\r\n" +
					"tables:  " + strTables + "\r\n\r\n" +
					"data set count = " + ds.Tables.Count + " ... array count = " + table_names.Length );
			}

			// Names are assigned by position: table i receives table_names[i].
			for(int i = 0; i < ds.Tables.Count; i++)
			{
				ds.Tables[i].TableName = table_names[i];
			}
		}
		//******************************************************************

		//******************************************************************
		public static void RenameTables(DataSet dataSet, string[] strTablesNames, string strStoredProcedureName)
		{
			try
			{
				// Failures are traced together with the stored procedure name and then thrown
				// again.
				RenameTables( dataSet, strTablesNames );
			}
			catch( Exception e )
			{
				System.Diagnostics.Trace.WriteLine( 
					string.Format(
						"[EXCEPTIONS]{0}: DatasetHelperBase.RenameTables(DataSet dataSet, string[] strTablesNames, string strStoredProcedureName) causes an exception: {1}'{2}'{1}StackTrace:{1}'{3}'{1}   for stored procedure {4} ",
						System.DateTime.Now,
						System.Environment.NewLine,
						e.Message,
						e.StackTrace,
						strStoredProcedureName
					)
					);
				throw e;
			}
		}
		//******************************************************************

		//******************************************************************
		public static void CompactTables(DataSet ds, IDatabaseSchema databaseSchema)
		{
			// Constraint checks are turned off and relations cleared first. Foreign keys are
			// removed from every table before any other constraint is cleared. Clearing a unique
			// constraint still referenced by a foreign key would fail.
			ds.EnforceConstraints = false;
			ds.Relations.Clear();

			foreach(DataTable table in ds.Tables)
			{
				// Constraints are gathered first, because removing from a collection while
				// enumerating it throws.
				ArrayList constraintsToRemove = new ArrayList();
				foreach(Constraint constraint in table.Constraints)
				{
					if( constraint is ForeignKeyConstraint )
					{
						constraintsToRemove.Add( constraint );
					}
				}
				foreach(Constraint constraint in constraintsToRemove)
				{
					table.Constraints.Remove( constraint );
				}
			}

			foreach(DataTable table in ds.Tables)
			{
				table.Constraints.Clear();
			}

			foreach(DataTable table in ds.Tables)
			{
				ArrayList rowsToRemove = new ArrayList();
				foreach(DataRow row in table.Rows)
				{
					// Only Unchanged rows are removed. Rows.Remove drops a row outright instead of
					// marking it deleted. Added, Modified and Deleted rows stay, so the set keeps
					// just its pending changes.
					if( row.RowState == DataRowState.Unchanged )
					{
						rowsToRemove.Add( row );
					}
				}
				foreach(DataRow row in rowsToRemove)
				{
					table.Rows.Remove( row );
				}
			}

			ArrayList tablesToRemove = new ArrayList();
			foreach(DataTable table in ds.Tables)
			{
				// Tables left with no rows are dropped, and databaseSchema.MakeSchema then runs on
				// the compacted set.
				if( table.Rows.Count == 0 )
				{
					tablesToRemove.Add( table );
				}
			}
			foreach(DataTable table in tablesToRemove)
			{
				ds.Tables.Remove( table );
			}

			databaseSchema.MakeSchema( ds );
		}
		//******************************************************************

	} // class DatasetHelperBase
} // namespace
