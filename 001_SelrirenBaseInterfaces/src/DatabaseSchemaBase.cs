/*
 * Keeps a process-wide list of table names in static fields shared by every caller, and answers
 * whether a given name is in that list.
 */
using System;
using System.Collections;

namespace Selriren.Base.Interfaces
{
	using Gettext = Selriren.Base.Utils.Localization.LocalizationProvider;

	public class DatabaseSchemaBase
	{
		protected static ArrayList h_tables = new ArrayList();
		protected static ArrayList tables = new ArrayList();

		//******************************************************************
		public static ArrayList Tables
		{
			get { return tables; }
			set { DatabaseSchemaBase.tables = value; }
		}

		//******************************************************************
		public static bool ContainsTable(string name)
		{
			// Only the argument is upper-cased, so an entry stored in lower or mixed case never
			// matches; a null name throws.
			return tables.IndexOf(name.ToUpper()) >= 0;
		}
		//******************************************************************
	}
}
