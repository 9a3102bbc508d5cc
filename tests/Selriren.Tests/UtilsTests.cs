/*
 * xUnit checks of Selriren.Base.Utils: BitMask arithmetic and range checks, the event-raising
 * collections and dictionaries, delegator collections and their dispatcher, InvokeBroker, Indexer
 * and DesignerDetector. The private helper classes open protected members of the library's base
 * types, or supply a minimal ISortable and ISite. Most tests assert the exact order of the events
 * the library raises.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Selriren.Base.Utils;
using Selriren.Base.Utils.Collections;
using Selriren.Base.Utils.Common;
using Xunit;

namespace Selriren.Tests
{
    public class UtilsTests
    {
        /// <summary>
        /// Exposes the base's List for adding, removing and setting, so each change goes through
        /// CollectionWithEvents and raises its events.
        /// </summary>
        private class Items : Selriren.Base.Utils.Collections.CollectionWithEvents
        {
            public void Add(object value) { List.Add(value); }
            public void Remove(object value) { List.Remove(value); }
            public object this[int index] { set { List[index] = value; } }
        }

        private class Hash : HashWithEvents
        {
            /// <summary>
            /// new makes Add and Remove callable from the tests while still running the base's
            /// versions.
            /// </summary>
            public new void Add(object key, object value) { base.Add(key, value); }
            public new void Remove(object key) { base.Remove(key); }
        }

        private class Sortable : ISortable
        {
            public Sortable(object key) { Key = key; }
            public object Key { get; private set; }
        }

        private class Dispatcher : DelegatorDispatcher<string>
        {
            public readonly List<string> Log = new List<string>();
            public DelegatorCollection<string> Delegators;
            /// <summary>
            /// Keeps the collection it creates in Delegators. The test uses it right after
            /// construction, so it relies on the base having asked for it by then.
            /// </summary>
            protected override DelegatorCollection<string> GetDelegatorCollection() { return Delegators = new DelegatorCollection<string>(); }
            protected override void OnAfterSetItem(Delegator<string> delegator) { Log.Add("after " + delegator.Item); }
            protected override void OnBeforeSetItem(Delegator<string> delegator) { Log.Add("before " + delegator.Item); }
        }

        private class DesignSite : ISite
        {
            public IComponent Component { get { return null; } }
            public IContainer Container { get { return null; } }
            public bool DesignMode { get { return true; } }
            public string Name { get; set; }
            public object GetService(Type serviceType) { return null; }
        }

        [Fact]
        public void BitMaskStaticsGetSetAndUnset()
        {
            int mask = 0xD;
            // 0xD & 0x6: 1101 and 0110 share only 0100, so the result is 0x4.
            Assert.Equal(0x4, BitMask.GetValue(mask, 0x6));
            // Setting 0x2 on 1101 gives 1111 (0xF); unsetting 0x5 then clears bits 0 and 2,
            // leaving 1010 (0xA).
            BitMask.SetValue(ref mask, 0x2);
            Assert.Equal(0xF, mask);
            BitMask.UnsetValue(ref mask, 0x5);
            Assert.Equal(0xA, mask);

            long longMask = 0;
            // Bit 40 works in a long, beyond the width of an int.
            BitMask.SetBit(ref longMask, 40, true);
            Assert.True(BitMask.GetBit(longMask, 40));
            Assert.False(BitMask.GetBit(longMask, 8));
            byte byteMask = 0xFF;
            // Clearing bit 7 of 0xFF leaves 0x7F.
            BitMask.SetBit(ref byteMask, 7, false);
            Assert.Equal(0x7F, byteMask);
        }

        [Fact]
        public void BitMaskRefusesBadLengthMaskAndIndex()
        {
            // Length must be 1 to 64. A negative mask with fewer than 64 bits throws
            // ArithmeticException, and 0x10 does not fit in 4 bits.
            Assert.Throws<ArgumentOutOfRangeException>(() => new BitMask(0, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => new BitMask(0, 65));
            Assert.Throws<ArithmeticException>(() => new BitMask(-1, 63));
            Assert.Throws<ArgumentException>(() => new BitMask(0x10, 4));
            // With all 64 bits, -1 is allowed and casts back to -1L.
            Assert.Equal(-1L, (long)new BitMask(-1, 64));

            // 0x5 is 0101, with bit 0 set and bit 1 clear; setting bit 1 gives 0111 = 0x7.
            BitMask bits = new BitMask(0x5, 4);
            Assert.True(bits[0]);
            Assert.False(bits[1]);
            bits[1] = true;
            Assert.Equal(0x7, (int)bits);
            // Indices outside 0 to Length-1 throw, on get as on set.
            Assert.Throws<ArgumentOutOfRangeException>(() => bits[4]);
            Assert.Throws<ArgumentOutOfRangeException>(() => bits[-1] = true);
        }

        [Fact]
        public void CollectionWithEventsRaisesEventsAroundEachChange()
        {
            Items items = new Items();
            List<string> log = new List<string>();
            items.Inserting += (s, e) => log.Add("inserting " + e.Index + " " + e.Value);
            items.Inserted += (s, e) => log.Add("inserted " + e.Index + " " + e.Value);
            items.Setting += (s, e) => log.Add("setting " + e.Value + " " + e.ValueOld);
            items.Set += (s, e) => log.Add("set " + e.Value + " " + e.ValueOld);
            items.Sorting += (s, e) => log.Add("sorting");
            items.Sorted += (s, e) => log.Add("sorted");
            items.Removing += (s, e) => log.Add("removing " + e.Index + " " + e.Value);
            items.Removed += (s, e) => log.Add("removed " + e.Index + " " + e.Value);
            items.Clearing += (s, e) => log.Add("clearing");
            items.Cleared += (s, e) => log.Add("cleared");

            // After adding b and a, setting item 0 to c reports c as Value and b as ValueOld.
            // Sorting turns c, a into a, c, so removing a happens at index 0.
            items.Add("b");
            items.Add("a");
            items[0] = "c";
            items.Sort(StringComparer.Ordinal);
            items.Remove("a");
            items.Clear();

            Assert.Equal(new[] { "inserting 0 b", "inserted 0 b", "inserting 1 a", "inserted 1 a",
                "setting c b", "set c b", "sorting", "sorted", "removing 0 a", "removed 0 a", "clearing", "cleared" }, log);
            // Empty is true after Clear.
            Assert.True(items.Empty);
        }

        [Fact]
        public void SuspendedCollectionDropsEventsUntilEachSuspendIsResumed()
        {
            Items items = new Items();
            List<object> inserted = new List<object>();
            items.Inserted += (s, e) => inserted.Add(e.Value);

            // Suspends nest: two SuspendEvents need two ResumeEvents, so b, added after only one
            // resume, is still silent. The items themselves are added either way, hence a count of
            // 3.
            items.SuspendEvents();
            items.SuspendEvents();
            items.Add("a");
            items.ResumeEvents();
            items.Add("b");
            items.ResumeEvents();
            items.Add("c");

            Assert.Equal(new object[] { "c" }, inserted);
            Assert.Equal(3, items.Count);
        }

        [Fact]
        public void HashWithEventsIgnoresDuplicateKeyAndReportsRemove()
        {
            Hash hash = new Hash();
            List<string> log = new List<string>();
            hash.Inserting += (s, e) => log.Add("inserting " + e.Key + "=" + e.Value);
            hash.Inserted += (s, e) => log.Add("inserted " + e.Key + "=" + e.Value);
            hash.Removing += (s, e) => log.Add("removing " + e.Key + "=" + e.Value);
            hash.Removed += (s, e) => log.Add("removed " + e.Key + "=" + e.Value);

            // A second Add with key k raises Inserting but no Inserted and leaves the value at 1.
            // Remove then reports that stored value.
            hash.Add("k", 1);
            hash.Add("k", 2);
            Assert.Equal(1, hash["k"]);
            hash.Remove("k");

            Assert.Equal(new[] { "inserting k=1", "inserted k=1", "inserting k=2", "removing k=1", "removed k=1" }, log);
            Assert.True(hash.Empty);
        }

        [Fact]
        public void SortedCollectionKeepsKeyOrderAndOneItemPerKey()
        {
            SortedCollectionWithEvents collection = new SortedCollectionWithEvents();
            ISortedList list = collection;
            int removing = 0;
            collection.Removing += (s, e) => removing++;
            Sortable b = new Sortable("b");

            // Adding another item with key b returns 1, the index of the existing b, and keeps the
            // first b. Removing an absent key raises no Removing.
            list.Add(b);
            list.Add(new Sortable("a"));
            Assert.Equal(1, list.Add(new Sortable("b")));
            list.Remove(new Sortable("z"));

            List<object> keys = new List<object>();
            foreach (Sortable item in collection) keys.Add(item.Key);
            Assert.Equal(new object[] { "a", "b" }, keys);
            Assert.Same(b, list.GetByKey("b"));
            Assert.Equal(0, removing);
        }

        [Fact]
        public void ClearingSeesFullCollectionAndClearedTheRemovedItems()
        {
            // For both the plain and the Safe collection, Clearing sees the two items still there
            // and Cleared gets the removed items. The collection ends empty.
            foreach (ICollectionWithEvents<int> collection in new ICollectionWithEvents<int>[] { new CollectionWithEvents<int>(), new CollectionWithEventsSafe<int>() })
            {
                collection.Add(1);
                collection.Add(2);
                int clearingCount = -1;
                int[] cleared = null;
                collection.Clearing += (s, e) => clearingCount = e.Collection.Count;
                collection.Cleared += (s, e) => cleared = e.Collection.ToArray();

                collection.Clear();

                Assert.Equal(2, clearingCount);
                Assert.Equal(new[] { 1, 2 }, cleared);
                Assert.Empty(collection);
            }
        }

        [Fact]
        public void SafeCollectionCollectsHandlerExceptionsAndGoesOn()
        {
            CollectionWithEventsSafe<int> collection = new CollectionWithEventsSafe<int>();
            List<int> seen = new List<int>();
            // The first handler throws, yet the item is still added and the second handler still
            // runs. The exception is kept for ExtractExceptions, which hands it out once and is
            // empty after.
            collection.Inserting += (s, e) => { throw new InvalidOperationException(); };
            collection.Inserting += (s, e) => seen.Add(e.Item);

            collection.Add(5);

            Assert.Equal(new[] { 5 }, collection);
            Assert.Equal(new[] { 5 }, seen);
            Assert.IsType<InvalidOperationException>(Assert.Single(collection.ExtractExceptions));
            Assert.Empty(collection.ExtractExceptions);
        }

        [Fact]
        public void GenericSortedCollectionDropsNullKeyAndKeepsDuplicateOnce()
        {
            SortedCollectionWithEvents<Sortable> collection = new SortedCollectionWithEvents<Sortable>();
            Sortable first = new Sortable(1);

            // Keys 2, 1, 1 and null: the null key is dropped and the second 1 is not added. The
            // items come out sorted, with the first 1 at index 0.
            collection.Add(new Sortable(2));
            collection.Add(first);
            collection.Add(new Sortable(1));
            collection.Add(new Sortable(null));

            Assert.Equal(new object[] { 1, 2 }, collection.Select(item => item.Key));
            Assert.Same(first, collection[0]);
        }

        [Fact]
        public void CustomDictionaryReportsAddAndRemove()
        {
            CustomDictionary<string, int> dictionary = new CustomDictionary<string, int>();
            List<string> log = new List<string>();
            // AddEvent and RemoveEvent each carry the key and the value. Removing a missing key
            // throws KeyNotFoundException.
            dictionary.AddEvent += e => log.Add("add " + e.Key + "=" + e.Value);
            dictionary.RemoveEvent += e => log.Add("remove " + e.Key + "=" + e.Value);

            dictionary.Add("a", 1);
            dictionary.Remove("a");

            Assert.Equal(new[] { "add a=1", "remove a=1" }, log);
            Assert.Throws<KeyNotFoundException>(() => dictionary.Remove("missing"));
        }

        [Fact]
        public void DelegatorCollectionIndexesDelegatorsByItem()
        {
            DelegatorCollection<string> collection = new DelegatorCollection<string>();
            collection.Add("a");
            collection.Add("b");
            // Adding an item that is already present throws ArgumentException.
            Assert.Throws<ArgumentException>(() => collection.Add("a"));

            // After a is renamed to x, Remove("a") finds nothing and Remove("x") removes it, so
            // the index follows the delegator's current item.
            collection[0].Item = "x";
            collection.Remove("a");
            Assert.Equal(2, collection.Count);
            collection.Remove("x");

            Assert.Equal(new[] { "b" }, collection.Select(delegator => delegator.Item));
        }

        [Fact]
        public void DispatcherSeesBeforeAndAfterForInsertSetRemoveAndClear()
        {
            Dispatcher dispatcher = new Dispatcher();
            dispatcher.Delegators.Add("a");
            dispatcher.Delegators.Add("b");
            dispatcher.Delegators[0].Item = "c";
            dispatcher.Delegators.Remove("b");
            dispatcher.Delegators.Clear();

            // Inserts raise only the after call, and removes and Clear only the before call with
            // the item going. A set raises before with the old item and after with the new one.
            Assert.Equal(new[] { "after a", "after b", "before a", "after c", "before b", "before c" }, dispatcher.Log);
        }

        [Fact]
        public void InvokeBrokerHandsTheCallToItsHandler()
        {
            InvokeBroker broker = new InvokeBroker(new Container());
            Func<int, int> twice = x => x * 2;
            // With no Invoke handler attached, the call returns null.
            Assert.Null(((IInvokeBroker)broker).Invoke(twice, 21));

            InvokeEventArgs request = null;
            broker.Invoke += e => { request = e; return e.Handler.DynamicInvoke(e.Args); };
            // With a handler attached, it gets the delegate and its arguments, and its return
            // value, 21 × 2 = 42, is passed back.
            Assert.Equal(42, ((IInvokeBroker)broker).Invoke(twice, 21));

            Assert.Same(twice, request.Handler);
            Assert.Equal(new object[] { 21 }, request.Args);
        }

        [Fact]
        public void IndexerIsTypedViewOverList()
        {
            // Items are cast to string when read, so the int 3 gives InvalidCastException.
            IIndexer<string> indexer = new Indexer<string, ArrayList>(new ArrayList { "a", "b", 3 });
            Assert.Equal("b", indexer[1]);
            Assert.Throws<InvalidCastException>(() => indexer[2]);
        }

        [Fact]
        public void DesignerDetectorFollowsTheSite()
        {
            Component component = new Component();
            // A component without a site is not in design mode; a site whose DesignMode is true
            // puts it in design mode.
            Assert.False(DesignerDetector.IsComponentInDesignMode(component));
            component.Site = new DesignSite();
            Assert.True(DesignerDetector.IsComponentInDesignMode(component));
        }
    }
}
