/*
 * xUnit checks that an Address survives a round trip through its Xml with equal value, note and
 * hash. They also check that unreadable Xml gives Address.Empty and that GlobalsBase.TraceDataSets
 * is on under the test configuration.
 */
using Selriren.Base.Interfaces;
using Selriren.Base.Interfaces.Map;
using Xunit;

namespace Selriren.Tests
{
    public class BuildTests
    {
        [Fact]
        public void AddressReadBackFromXmlEqualsIt()
        {
            Address address = new Address(GeoPoint.CreateGeo(37.62, 55.75), "Red Square");
            Address read = new Address(address.Xml);
            Assert.Equal(address, read);
            Assert.Equal("Red Square", read.Note);
            Assert.Equal(address.GetHashCode(), read.GetHashCode());
            // A latitude that differs by 0.01 is enough to make two addresses unequal.
            Assert.NotEqual(address, new Address(GeoPoint.CreateGeo(37.62, 55.76), "Red Square"));
        }

        [Fact]
        public void BrokenXmlGivesEmptyAddress()
        {
            // A longitude that is not a number makes the whole read fall back to the empty
            // Address, with an empty note.
            Address read = new Address("<address><location longitude=\"x\"/></address>");
            Assert.True(read.IsEmpty);
            Assert.Equal(Address.Empty, read);
            Assert.Equal(string.Empty, read.Note);
        }

        [Fact]
        public void TraceDataSetsFollowsAppSettings()
        {
            Assert.True(GlobalsBase.TraceDataSets);
        }
    }
}
