/*
 * Exercises LocationInfoService on the 16-location grid that AddRoadwayWithLocations builds for
 * roadway 1. It covers grid setup and its validation, handing out free locations, and pairing
 * shallow with deep locations. It also covers choosing inbound locations by task type, and the
 * lock, free and relocation calls with the status change records they write. Helpers read a
 * location by code, force a status through the repository and list every change record.
 */
using System.Collections.Generic;
using System.Linq;
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Helper;
using DORDEBEX_DTO.Basic;
using DORDEBEX_Model.Models;
using VelsaVo;
using Xunit;

namespace JalnoLin_WCS.Tests
{
    public class LocationInfoServiceTests : ServiceTestBase
    {
        /// <summary>
        /// Location type passed to GetLocation and GetLocation2.
        /// </summary>
        private int Storage => LocationTypeEnum.Storage.ObjToInt();

        private Dt_LocationInfo Location(string code) => BasicService.LocationInfoService.GetLocationplatform(code);

        /// <summary>
        /// Writes the status straight through the repository, bypassing the service's lock and free
        /// logic, so no change record is written; the relocation test's count of five relies on
        /// that.
        /// </summary>
        private void SetStatus(string code, LocationStatusEnum status)
        {
            var location = Location(code);
            location.LocationStatus = status.ObjToInt();
            BasicService.LocationInfoService.Repository.UpdateData(location);
        }

        /// <summary>
        /// A fresh repository over the test's own context reads every change record; the tests
        /// index the list expecting call order.
        /// </summary>
        private List<Dt_LocationStatusChangeRecord> Records() => new RepositoryBase<Dt_LocationStatusChangeRecord>(Context).QueryData(x => true);

        [Fact]
        public void InitializationLocationBuildsTheGridOrAnswersTheValidationMessage()
        {
            AddRoadwayWithLocations();
            var locations = BasicService.LocationInfoService.Repository.QueryData(x => x.RoadwayNo == "1");
            // 4 rows by 2 columns by 2 layers gives 16; rows 2 and 3, named in FirstDepthRows, get
            // depth 1, while rows 1 and 4 get depth 2.
            Assert.Equal(16, locations.Count);
            Assert.All(locations, x => Assert.Equal(x.Row == 1 || x.Row == 4 ? 2 : 1, x.Depth));
            Assert.NotNull(Location("R01-001-001-001-02"));
            Assert.NotNull(Location("R01-003-002-002-01"));

            Assert.True(BasicService.LocationInfoService.InitializationLocation(new InitializationLocationDTO { Roadway = "2", MaxRow = 1, MaxColumn = 1, MaxLayer = 1, IsSingleDepth = true }).Status);
            Assert.Equal(1, Location("R02-001-001-001-01").Depth);

            var invalid = BasicService.LocationInfoService.InitializationLocation(new InitializationLocationDTO { Roadway = "", MaxRow = 1, MaxColumn = 1, MaxLayer = 1, IsSingleDepth = true });
            Assert.False(invalid.Status);
            Assert.Equal("巷道不能为空", invalid.Message);
            // 16 from roadway 1 plus 1 from roadway 2, so the call with an empty roadway added
            // nothing.
            Assert.Equal(17, BasicService.LocationInfoService.Repository.QueryData(x => true).Count);
        }

        [Fact]
        public void GetLocationReservesTheLocationItGives()
        {
            // The cache is static, so anything left in it by other tests in the same process is
            // cleared first.
            LocationInfoService.locationCaches.Clear();
            AddRoadwayWithLocations();
            // Two calls in a row give different locations, so each result is held back from later
            // calls. Both are depth-2 locations, and shallow ones come only afterwards.
            var first = BasicService.LocationInfoService.GetLocation("1", Storage);
            var second = BasicService.LocationInfoService.GetLocation("1", Storage);
            Assert.Equal("R01-001-001-001-02", first.LocationCode);
            Assert.Equal("R01-004-001-001-02", second.LocationCode);
            Assert.Equal("R01-002-001-001-01", BasicService.LocationInfoService.GetLocation2("1", Storage, 0, 2).LocationCode);
            Assert.Equal("R01-003-001-001-01", BasicService.LocationInfoService.GetLocation("1", Storage).LocationCode);

            // Range (1, 3) yields column 2, but (2, 3) yields null although column 2 has eight
            // locations and at most five were handed out, so a column equal to Startingcolumn is
            // not picked.
            Assert.Equal(2, BasicService.LocationInfoService.GetLocation2("1", Storage, 1, 3).Column);
            Assert.Null(BasicService.LocationInfoService.GetLocation2("1", Storage, 2, 3));
        }

        [Fact]
        public void NeighboursAreTheOtherDepthInTheSameColumnAndLayer()
        {
            AddRoadwayWithLocations();
            var shallow = Location("R01-002-001-001-01");
            // The group lists the given shallow location first, then the deep row-1 location
            // behind it.
            Assert.Equal(new[] { "R01-002-001-001-01", "R01-001-001-001-02" }, BasicService.LocationInfoService.GetGroupLocations(shallow).Select(x => x.LocationCode));
            Assert.Equal("R01-002-001-001-01", BasicService.LocationInfoService.AdjacentDepthLocation("R01-001-001-001-02").LocationCode);
            // Rows pair 1 with 2 and 4 with 3 at the same column and layer, looked up from either
            // side.
            Assert.Equal("R01-004-002-001-02", BasicService.LocationInfoService.AdjacentDepthLocation("R01-003-002-001-01").LocationCode);
            // An unknown code gives null rather than an error; the next line shows the location
            // really does not exist.
            Assert.Null(BasicService.LocationInfoService.AdjacentDepthLocation("R09-001-001-001-01"));
            Assert.Null(Location("R09-001-001-001-01"));
        }

        [Fact]
        public void AssignLocationFillsTheDeepLocationBeforeTheShallowOne()
        {
            AddRoadwayWithLocations();
            var service = BasicService.LocationInfoService;
            // For storage inbound, deep row 1 comes first. Once it is AssignLocationIn, its
            // shallow row-2 partner follows rather than the other deep location.
            Assert.Equal("R01-001-001-001-02", service.AssignLocation("1001", TaskTypeEnum.StorageInbound.ObjToInt()).LocationCode);
            SetStatus("R01-001-001-001-02", LocationStatusEnum.AssignLocationIn);
            Assert.Equal("R01-002-001-001-01", service.AssignLocation("1001", TaskTypeEnum.StorageInbound.ObjToInt()).LocationCode);
            // The by-roadway overload returns the same location, so the previous AssignLocation
            // call left row 2's status unchanged.
            Assert.Equal("R01-002-001-001-01", service.AssignLocation("1").LocationCode);

            // Empty inbound starts from the other end, deep row 4, then moves to its shallow row-3
            // partner once row 4 is ToFreeze.
            Assert.Equal("R01-004-001-001-02", service.AssignLocation("1001", TaskTypeEnum.EmptyInbound.ObjToInt()).LocationCode);
            SetStatus("R01-004-001-001-02", LocationStatusEnum.ToFreeze);
            Assert.Equal("R01-003-001-001-01", service.AssignLocation("1001", TaskTypeEnum.EmptyInbound.ObjToInt()).LocationCode);

            Assert.Null(service.AssignLocation("9999", TaskTypeEnum.StorageInbound.ObjToInt()));
            // Roadway 2 is single depth with 2 rows, 1 column and 2 layers; locking its first
            // location makes AssignLocation skip it.
            service.InitializationLocation(new InitializationLocationDTO { Roadway = "2", MaxRow = 2, MaxColumn = 1, MaxLayer = 2, IsSingleDepth = true });
            SetStatus("R02-001-001-001-01", LocationStatusEnum.Locked);
            Assert.Equal("R02-002-001-001-01", service.AssignLocation("2").LocationCode);

            // Disabling roadway 1 leaves station 1001 with nothing to assign.
            BasicService.RoadwayInfoService.RoadwayDisableStatus(BasicService.RoadwayInfoService.Repository.QueryFirst(x => x.RoadwayNo == "1").Id);
            Assert.Null(service.AssignLocation("1001", TaskTypeEnum.StorageInbound.ObjToInt()));
        }

        [Fact]
        public void LockAndFreeChangeTheShallowNeighbourOfADeepLocationWithARecord()
        {
            AddRoadwayWithLocations();
            var service = BasicService.LocationInfoService;
            // Locking deep row 4 for task 7 locks its shallow row-3 neighbour and records Free to
            // Locked.
            service.UpdateLocationLock(Location("R01-004-001-001-02"), 7, StockChangeType.EmptyPallet.ObjToInt(), true);
            Assert.Equal(LocationStatusEnum.Locked.ObjToInt(), Location("R01-003-001-001-01").LocationStatus);
            // Task 8 leaves no record (the records are 7, 9, 7), since row 3 is already Locked.
            // Task 9 on row 1 locks row 2 and is recorded even though its flag is false.
            service.UpdateLocationLock(Location("R01-004-001-001-02"), 8, StockChangeType.EmptyPallet.ObjToInt(), false);
            service.UpdateLocationLock(Location("R01-001-001-001-02"), 9, StockChangeType.EmptyPallet.ObjToInt(), false);
            Assert.Equal(LocationStatusEnum.Locked.ObjToInt(), Location("R01-002-001-001-01").LocationStatus);

            // Freeing row 4 for task 7 frees row 3 and writes the third record, Locked to Free.
            service.UpdateLocationFree(Location("R01-004-001-001-02"), 7, StockChangeType.EmptyPallet.ObjToInt(), true);
            Assert.Equal(LocationStatusEnum.Free.ObjToInt(), Location("R01-003-001-001-01").LocationStatus);

            var records = Records();
            Assert.Equal(new[] { 7, 9, 7 }, records.Select(x => x.TaskNum));
            Assert.Equal("R01-003-001-001-01", records[0].LocationCode);
            Assert.Equal((LocationStatusEnum.Free.ObjToInt(), LocationStatusEnum.Locked.ObjToInt()), (records[0].BeforeStatus, records[0].AfterStatus));
            Assert.Equal((LocationStatusEnum.Locked.ObjToInt(), LocationStatusEnum.Free.ObjToInt()), (records[2].BeforeStatus, records[2].AfterStatus));
            Assert.All(records, x => Assert.Equal(StockChangeType.EmptyPallet.ObjToInt(), x.ChangeType));
        }

        [Fact]
        public void RelocationLockAndFreeChangeStatusesWithARecordEach()
        {
            AddRoadwayWithLocations();
            SetStatus("R01-002-001-001-01", LocationStatusEnum.ToFreeze);
            var service = BasicService.LocationInfoService;
            // Row 1 becomes Locked, row 2 goes from ToFreeze to Freeze (records[1]), and in the
            // second call Free row 3 becomes Locked. The two locks plus the free below give five
            // records.
            service.RelocationLock(Location("R01-001-001-001-02"), Location("R01-002-001-001-01"), 5);
            service.RelocationLock(Location("R01-004-001-001-02"), Location("R01-003-001-001-01"), 6);
            Assert.Equal(LocationStatusEnum.Locked.ObjToInt(), Location("R01-001-001-001-02").LocationStatus);
            Assert.Equal(LocationStatusEnum.Freeze.ObjToInt(), Location("R01-002-001-001-01").LocationStatus);
            Assert.Equal(LocationStatusEnum.Locked.ObjToInt(), Location("R01-003-001-001-01").LocationStatus);

            // RelocationFree moves the locked row-1 location to AssignLocationIn and writes the
            // last record.
            service.RelocationFree(Location("R01-001-001-001-02"), 5);
            Assert.Equal(LocationStatusEnum.AssignLocationIn.ObjToInt(), Location("R01-001-001-001-02").LocationStatus);

            var records = Records();
            Assert.Equal(5, records.Count);
            Assert.Equal((LocationStatusEnum.ToFreeze.ObjToInt(), LocationStatusEnum.Freeze.ObjToInt()), (records[1].BeforeStatus, records[1].AfterStatus));
            Assert.Equal((LocationStatusEnum.Locked.ObjToInt(), LocationStatusEnum.AssignLocationIn.ObjToInt()), (records[4].BeforeStatus, records[4].AfterStatus));
        }
    }
}
