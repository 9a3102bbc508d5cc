/*
 * xUnit checks of the Selriren.Base.Interfaces types: Date arithmetic, DateTimeSerializer, GeoMath
 * conversions, the DatasetHelperBase helpers, DatabaseSchemaBase, and the data, security and
 * passage types. TerminateApplicationException is covered too. Most tests build their data through
 * MakeDataSet and assert on what the library returns. The Dump test hooks a trace listener only
 * for its own run. ContainsTable sets the static DatabaseSchemaBase.Tables, which stays set for
 * any later test.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Selriren.Base.Interfaces;
using Selriren.Base.Interfaces.Data;
using Selriren.Base.Interfaces.Exceptions;
using Selriren.Base.Interfaces.Map;
using Selriren.Base.Interfaces.SchedulePassage;
using Selriren.Base.Interfaces.Security;
using Xunit;

namespace Selriren.Tests
{
    public class InterfacesTests
    {
        /// <summary>
        /// Records the DataSet handed to MakeSchema, so the CompactTables test can see it was
        /// called with the very data set being compacted.
        /// </summary>
        private class Schema : IDatabaseSchema
        {
            public DataSet Made;
            public void MakeSchema(DataSet dataSet) { Made = dataSet; }
        }

        /// <summary>
        /// Builds table T keyed on its int Id column, with rows 1 to 3 named n1 to n3.
        /// AcceptChanges marks every row Unchanged, so a later edit shows up as Modified, Deleted
        /// or Added.
        /// </summary>
        private static DataSet MakeDataSet()
        {
            DataSet ds = new DataSet();
            DataTable table = ds.Tables.Add("T");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.PrimaryKey = new[] { table.Columns[0] };
            for (int i = 1; i <= 3; i++) table.Rows.Add(i, "n" + i);
            ds.AcceptChanges();
            return ds;
        }

        [Fact]
        public void DateDropsTimeOfDayAndCountsDays()
        {
            // The time 15:30 must be dropped: Value is midnight, and a Date cast from 08:00 on the
            // same day is equal to it.
            Date date = new Date(new DateTime(2024, 3, 1, 15, 30, 0));
            Assert.Equal(new DateTime(2024, 3, 1), date.Value);
            Assert.True(date == (Date)new DateTime(2024, 3, 1, 8, 0, 0));
            Assert.Equal(2, (date.AddDays(2) - date).Days);
            // AddMonths(1) keeps the day of the month and moves it one month on.
            Assert.Equal(new Date(new DateTime(2024, 4, 1)), date.AddMonths(1));
            Assert.True(date.AddDays(1) > date);
            // CompareTo must give exactly -1 for an earlier date, not just any negative number.
            Assert.Equal(-1, date.CompareTo(date.AddDays(1)));
        }

        [Fact]
        public void DateTimeSerializerKeepsTicksAndKind()
        {
            // Every DateTimeKind must come back with the same Ticks and the same Kind.
            foreach (DateTimeKind kind in new[] { DateTimeKind.Utc, DateTimeKind.Local, DateTimeKind.Unspecified })
            {
                DateTime value = new DateTime(2024, 5, 6, 7, 8, 9, kind);
                DateTime back = DateTimeSerializer.Deserialize(DateTimeSerializer.Serialize(value));
                Assert.Equal(value.Ticks, back.Ticks);
                Assert.Equal(kind, back.Kind);
            }
            // Null and strings that are not whole serialized values are refused with
            // ApplicationException.
            Assert.Throws<ApplicationException>(() => DateTimeSerializer.Deserialize(null));
            Assert.Throws<ApplicationException>(() => DateTimeSerializer.Deserialize("U"));
            Assert.Throws<ApplicationException>(() => DateTimeSerializer.Deserialize("U12a"));
        }

        [Fact]
        public void GeoMathConvertsToLocalAndBackAndToNmea()
        {
            DPoint planar;
            GeoMath.GlobalToLocal(38.01, 55.675, out planar);
            Assert.Equal(631.66, planar.x, 2);
            Assert.Equal(1114.11, planar.y, 2);

            double geoX, geoY;
            // LocalToGlobal must undo GlobalToLocal to five decimal places of a degree.
            GeoMath.LocalToGlobal(planar, out geoX, out geoY);
            Assert.Equal(38.01, geoX, 5);
            Assert.Equal(55.675, geoY, 5);

            double nmeaX, nmeaY;
            // NMEA writes whole degrees then minutes: 38.51 is 38 degrees and 0.51 × 60 = 30.6
            // minutes, giving 3830.6, and 55.25 gives 5515.0.
            GeoMath.GlobalToNMEA(38.51, 55.25, out nmeaX, out nmeaY);
            Assert.Equal(3830.6, nmeaX, 6);
            Assert.Equal(5515.0, nmeaY, 6);
        }

        [Fact]
        public void GetRowFindsByKeyAndFallsBackToDeletedRow()
        {
            DataSet ds = MakeDataSet();
            // Row 2 is deleted without AcceptChanges, so it stays in the table in the Deleted
            // state.
            ds.Tables["T"].Rows.Find(2).Delete();

            Assert.Equal("n1", DatasetHelperBase.GetRow(ds, "T", 1)["Name"]);
            // GetRow must still return the deleted row for key 2 rather than null.
            Assert.Equal(DataRowState.Deleted, DatasetHelperBase.GetRow(ds, "T", 2).RowState);
            // A key with no row gives null, while an unknown table name throws ArgumentException.
            Assert.Null(DatasetHelperBase.GetRow(ds, "T", 9));
            Assert.Throws<ArgumentException>(() => DatasetHelperBase.GetRow(ds, "X", 1));

            // A second table, keyed on a string, whose only row holds an apostrophe and is
            // deleted; it checks the deleted-row fallback with such a key.
            DataTable byName = ds.Tables.Add("N");
            byName.Columns.Add("Code", typeof(string));
            byName.PrimaryKey = new[] { byName.Columns[0] };
            byName.Rows.Add("O'Neil");
            byName.AcceptChanges();
            byName.Rows[0].Delete();
            Assert.Equal(DataRowState.Deleted, DatasetHelperBase.GetRow(ds, "N", "O'Neil").RowState);
        }

        [Fact]
        public void RenameTablesGoesByPositionAndNeedsEqualCounts()
        {
            DataSet ds = new DataSet();
            ds.Tables.Add();
            ds.Tables.Add();

            // Names go to the tables by position, so the second table becomes B.
            DatasetHelperBase.RenameTables(ds, new[] { "A", "B" });
            Assert.Equal("B", ds.Tables[1].TableName);
            // One name for two tables must throw exactly Exception, here through the overload with
            // a third argument.
            Assert.Throws<Exception>(() => DatasetHelperBase.RenameTables(ds, new[] { "A" }, "proc"));
        }

        [Fact]
        public void CompactTablesKeepsOnlyChangedRowsAndTables()
        {
            DataSet ds = MakeDataSet();
            // Child table U holds only an unchanged row and is tied to T.Id by a relation; it must
            // still be dropped.
            DataTable child = ds.Tables.Add("U");
            child.Columns.Add("TId", typeof(int));
            child.Rows.Add(3);
            ds.Relations.Add(ds.Tables["T"].Columns["Id"], child.Columns["TId"]);
            ds.AcceptChanges();
            DataTable table = ds.Tables["T"];
            // Three edits on T: row 1 modified, row 2 deleted and row 4 added. Row 3 stays
            // unchanged and must be dropped.
            table.Rows.Find(1)["Name"] = "m1";
            table.Rows.Find(2).Delete();
            table.Rows.Add(4, "n4");
            Schema schema = new Schema();

            DatasetHelperBase.CompactTables(ds, schema);

            Assert.Same(ds, schema.Made);
            // Only T, the table with changes, survives, and it keeps its three changed rows in
            // their order.
            Assert.Equal(new[] { "T" }, ds.Tables.Cast<DataTable>().Select(t => t.TableName));
            Assert.Equal(new[] { DataRowState.Modified, DataRowState.Deleted, DataRowState.Added },
                table.Rows.Cast<DataRow>().Select(row => row.RowState).ToArray());
        }

        [Fact]
        public void DumpAndDumpDiffWriteTablesWhenTracing()
        {
            DataSet ds = MakeDataSet();
            // One modified row gives the diff both an original and a current value to print.
            ds.Tables["T"].Rows.Find(1)["Name"] = "m1";
            StringWriter text = new StringWriter();
            IndentedTextWriter writer = new IndentedTextWriter(text);

            DatasetHelperBase.Dump(ds, writer);
            DatasetHelperBase.DumpDiff(ds, writer);

            Assert.Contains("Table: T", text.ToString());
            // Dump writes each row's values separated by tabs, followed by its RowState.
            Assert.Contains("1\tm1\t Modified", text.ToString());
            // DumpDiff marks the original version with (old) and the current one with (new).
            Assert.Contains("(old) 1\tn1", text.ToString());
            Assert.Contains("(new) 1\tm1", text.ToString());

            StringWriter traced = new StringWriter();
            // The parameterless Dump and DumpTraceDiff write to Trace, so a listener catches their
            // text. Removing the listener in finally keeps it out of later tests even if a call
            // throws.
            System.Diagnostics.TextWriterTraceListener listener = new System.Diagnostics.TextWriterTraceListener(traced);
            System.Diagnostics.Trace.Listeners.Add(listener);
            try
            {
                DatasetHelperBase.Dump(ds);
                DatasetHelperBase.DumpTraceDiff(ds);
                listener.Flush();
            }
            finally
            {
                System.Diagnostics.Trace.Listeners.Remove(listener);
            }
            // The trace text opens with the method's signature as a heading.
            Assert.Contains("Dump(DataSet ds) -> ", traced.ToString());
            Assert.Contains("1\tm1\t Modified", traced.ToString());
            Assert.Contains("(new) 1\tm1", traced.ToString());
            // No NUL character may reach the trace text.
            Assert.DoesNotContain("\0", traced.ToString());
        }

        [Fact]
        public void ContainsTableLooksForUpperCaseName()
        {
            // The lookup must match the lower-case name against the upper-case entry; an absent
            // name gives false.
            DatabaseSchemaBase.Tables = new ArrayList { "ROUTE" };
            Assert.True(DatabaseSchemaBase.ContainsTable("route"));
            Assert.False(DatabaseSchemaBase.ContainsTable("stop"));
        }

        [Fact]
        public void DataTypesCopyAndCompare()
        {
            DataSet added = MakeDataSet();
            // Only Added is given. The copy constructor must copy that DataSet rather than share
            // it, keep its three rows and leave Deleted null.
            DataChangedEventArgs change = new DataChangedEventArgs(Guid.NewGuid(), Guid.NewGuid(), null, added, null);
            DataChangedEventArgs copy = new DataChangedEventArgs(change);
            Assert.NotSame(added, copy.Added);
            Assert.Equal(3, copy.Added.Tables["T"].Rows.Count);
            Assert.Null(copy.Deleted);
            Assert.Equal(change.UpdatableVersion, copy.UpdatableVersion);

            Assert.Null(DataInfo.Empty.DataSet);
            Assert.Equal(Guid.Empty, DataInfo.Empty.Version);

            // Parameters with default values compare equal across DataParams and its
            // DateDataParams subtype, and no DataParams equals null.
            Assert.True(new DataParams() == new DateDataParams());
            Assert.False(DataParams.Empty == null);
            DateDataParams day = new DateDataParams { Date = new Date(new DateTime(2024, 1, 1)) };
            // Dates one day apart make the parameters differ; equal dates give equal parameters
            // and equal hash codes.
            Assert.False(day == new DateDataParams { Date = day.Date.AddDays(1) });
            Assert.True(day == new DateDataParams { Date = day.Date });
            Assert.Equal(day.GetHashCode(), new DateDataParams { Date = day.Date }.GetHashCode());
        }

        [Fact]
        public void AccessControlInfoReadOnlyAndInherited()
        {
            AccessControlInfo readOnly = new AccessControlInfo(1, 2, true);
            // A read-only AccessControlInfo refuses any new mask with ApplicationException.
            Assert.Throws<ApplicationException>(() => readOnly.AllowMask = 3);
            Assert.Throws<ApplicationException>(() => readOnly.DenyMask = 3);

            // The inheriting constructor keeps the source's masks and ReadOnly flag and stores 4
            // and 8 as the inherited masks.
            AccessControlInfo inherited = new AccessControlInfo(readOnly, 4, 8);
            Assert.Equal(1, inherited.AllowMask);
            Assert.Equal(2, inherited.DenyMask);
            Assert.True(inherited.ReadOnly);
            Assert.Equal(4, inherited.InheritedAllowMask);
            Assert.Equal(8, inherited.InheritedDenyMask);
        }

        [Fact]
        public void PrincipalsAreEqualOnTableAndId()
        {
            // Principals are keyed on table and id. Another name with the same OPERATOR table and
            // id 7 finds the same rights; id 7 under GROUP does not.
            ZalviniaPrincipalInfo op = new ZalviniaPrincipalInfo("Ivan", "OPERATOR", 7, ZalviniaPrincipalType.Operator);
            AccessControlInfo rights = new AccessControlInfo(1, 0, false);
            AccessControlList acl = new AccessControlList(new SecureObjectInfo("Routes", "ROUTE", 1),
                new Dictionary<ZalviniaPrincipalInfo, AccessControlInfo> { { op, rights } }, new AccessRight[0], AccessControlInfo.Empty);

            Assert.Same(rights, acl.Acl[new ZalviniaPrincipalInfo("Renamed", "OPERATOR", 7, ZalviniaPrincipalType.Operator)]);
            Assert.False(acl.Acl.ContainsKey(new ZalviniaPrincipalInfo("Ivan", "GROUP", 7, ZalviniaPrincipalType.OperatorGroup)));
            // Identity carries the name for an operator and is null for a group.
            Assert.Equal("Ivan", op.Identity.Name);
            Assert.Null(new ZalviniaPrincipalInfo("Group", "GROUP", 7, ZalviniaPrincipalType.OperatorGroup).Identity);
            // Comparing a principal with an object of another type throws ArgumentException
            // instead of returning false.
            Assert.Throws<ArgumentException>(() => op.Equals("Ivan"));
        }

        [Fact]
        public void PassageRoundsEntryUpAndExitDown()
        {
            DateTime planned = new DateTime(2024, 1, 1, 9, 0, 0);
            // Logged times are rounded to whole minutes: entry 8:59:20 rounds up to 9:00 and exit
            // 18:00:40 rounds down to 18:00.
            SchedulePointPassageInfo passage = new SchedulePointPassageInfo(1, 2, planned, planned,
                new DateTime(2024, 1, 1, 8, 59, 20), new DateTime(2024, 1, 1, 18, 0, 40));
            Assert.Equal(new DateTime(2024, 1, 1, 9, 0, 0), passage.LogTimeIn);
            Assert.Equal(new DateTime(2024, 1, 1, 18, 0, 0), passage.LogTimeOut);

            // Null log times stay null.
            SchedulePointPassageInfo open = new SchedulePointPassageInfo(1, 2, planned, planned, null, null);
            Assert.Null(open.LogTimeIn);
            Assert.Null(open.LogTimeOut);
        }

        [Fact]
        public void TerminateApplicationExceptionPrefixesItsNotice()
        {
            // ToString puts a fixed notice and then \n\r\t before the message.
            Assert.Equal("Приложение было экстренно остановлено по причине:\n\r\tdisk full",
                new TerminateApplicationException("disk full").ToString());

            // A BinaryFormatter round trip must keep the message.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, new TerminateApplicationException("disk full"));
            stream.Position = 0;
            Assert.Equal("disk full", ((TerminateApplicationException)formatter.Deserialize(stream)).Message);
        }

        [Fact]
        public void TripStatusFlagsHaveTheirOwnBits()
        {
            // Collects every nonzero value of WbTripStatusEnum and requires them all to be
            // distinct.
            int[] flags = Enum.GetNames(typeof(WbTripStatusEnum)).Select(name => (int)Enum.Parse(typeof(WbTripStatusEnum), name)).Where(value => value != 0).ToArray();
            Assert.Equal(flags.Length, flags.Distinct().Count());
        }
    }
}
