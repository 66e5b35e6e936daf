/*
 * Takes each basic master record type (materiel, roadway, warehouse and location) through its
 * service: AddData and UpdateData from a SaveModel form, then DeleteData. Each step is checked
 * through the service's own lookups or its repository. xUnit builds a new instance per test, so
 * every test starts on an empty SQLite file from ServiceTestBase.
 */
using System.Collections.Generic;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Helper;
using DORDEBEX_Model.Models;
using Xunit;

namespace JalnoLin_WCS.Tests
{
    public class BasicDataTests : ServiceTestBase
    {
        [Fact]
        public void MaterielIsAddedFoundUpdatedAndDeleted()
        {
            var service = BasicService.MaterielInfoService;
            // Form keys are lower case here and upper case later ("ID"), yet the values reach the
            // right fields, so AddData and UpdateData match field names regardless of case.
            Assert.True(service.AddData(Form("materielcode", "M001")).Status);

            Assert.True(service.ExsitMateriel("M001"));
            Assert.False(service.ExsitMateriel("M404"));
            // ExsitMateriels is true when at least one code exists: M404 is missing but M001 is
            // present. GetMaterielInfos likewise returns only the codes it finds.
            Assert.True(service.ExsitMateriels(new List<string> { "M404", "M001" }));
            Assert.Equal("M001", Assert.Single(service.GetMaterielInfos(new List<string> { "M001", "M404" })).MaterielCode);

            int id = service.GetMaterielInfo("M001").Id;
            // Renaming M001 to M002 by id means the old code must no longer be found.
            Assert.True(service.UpdateData(Form("ID", id.ToString(), "MaterielCode", "M002")).Status);
            Assert.False(service.ExsitMateriel("M001"));
            // Ids go to DeleteData as strings here and as ints in the roadway test, and both are
            // accepted.
            Assert.True(service.DeleteData(new object[] { id.ToString() }).Status);
            Assert.Null(service.GetMaterielInfo("M002"));
        }

        [Fact]
        public void RoadwayIsAddedDisabledEnabledUpdatedAndDeleted()
        {
            var service = BasicService.RoadwayInfoService;
            Assert.True(service.AddData(Form("ROADWAYNO", "1", "inscstationcode", "1001", "EnableStatus", "1")).Status);
            var roadway = service.Repository.QueryFirst(x => x.RoadwayNo == "1");
            Assert.Equal("1001", roadway.InSCStationCode);

            // Roadways hold EnableStatusEnum values in EnableStatus; the single-id and array
            // overloads are both checked by reading the row back.
            service.RoadwayDisableStatus(roadway.Id);
            Assert.Equal(EnableStatusEnum.Disable.ObjToInt(), service.Repository.QueryFirst(x => x.Id == roadway.Id).EnableStatus);
            service.RoadwayEnableStatus(new[] { roadway.Id });
            Assert.Equal(EnableStatusEnum.Enable.ObjToInt(), service.Repository.QueryFirst(x => x.Id == roadway.Id).EnableStatus);

            Assert.True(service.UpdateData(Form("Id", roadway.Id.ToString(), "RoadwayNo", "2", "InSCStationCode", "1002")).Status);
            Assert.Equal("1002", service.Repository.QueryFirst(x => x.Id == roadway.Id).InSCStationCode);
            Assert.True(service.DeleteData(new object[] { roadway.Id }).Status);
            Assert.Null(service.Repository.QueryFirst(x => x.Id == roadway.Id));

            // Id 99 does not exist, so the update must fail with a message instead of inserting a
            // row. The empty table at the end confirms this after the delete of 99 also fails.
            var updateMissing = service.UpdateData(Form("Id", "99", "RoadwayNo", "9"));
            Assert.False(updateMissing.Status);
            Assert.False(string.IsNullOrEmpty(updateMissing.Message));
            Assert.False(service.DeleteData(new object[] { "99" }).Status);
            Assert.Empty(service.Repository.QueryData(x => true));
        }

        [Fact]
        public void WarehouseIsAddedDisabledEnabledUpdatedAndDeleted()
        {
            var service = BasicService.WarehouseService;
            // The warehouse is added with only a status, so it is read back as the single row and
            // its database-assigned WarehouseId is used from then on.
            Assert.True(service.AddData(Form("warehouseStatus", "1")).Status);
            var warehouse = Assert.Single(service.Repository.QueryData(x => true));

            service.WarehouseDisableStatus(warehouse.WarehouseId);
            // Warehouses hold their state in WarehouseStatus with EnableEnum values, unlike
            // roadways and locations.
            Assert.Equal(EnableEnum.Disable.ObjToInt(), service.Repository.QueryFirst(x => x.WarehouseId == warehouse.WarehouseId).WarehouseStatus);
            service.WarehouseEnableStatus(new[] { warehouse.WarehouseId });
            Assert.Equal(EnableEnum.Enable.ObjToInt(), service.Repository.QueryFirst(x => x.WarehouseId == warehouse.WarehouseId).WarehouseStatus);

            Assert.True(service.UpdateData(Form("WarehouseId", warehouse.WarehouseId.ToString(), "WarehouseStatus", "0")).Status);
            Assert.Equal(0, service.Repository.QueryFirst(x => x.WarehouseId == warehouse.WarehouseId).WarehouseStatus);
            Assert.True(service.DeleteData(new object[] { warehouse.WarehouseId.ToString() }).Status);
            Assert.Empty(service.Repository.QueryData(x => true));
        }

        [Fact]
        public void LocationIsAddedDisabledEnabledUpdatedAndDeleted()
        {
            var service = BasicService.LocationInfoService;
            Assert.True(service.AddData(Form("LocationCode", "R01-001-001-001-01", "roadwayNo", "1", "Row", "1", "Depth", "1", "EnableStatus", "1")).Status);
            Dt_LocationInfo location = service.GetLocationplatform("R01-001-001-001-01");
            Assert.Equal(1, location.Row);

            service.LocationDisableStatus(location.Id);
            Assert.Equal(EnableStatusEnum.Disable.ObjToInt(), service.GetLocationplatform(location.LocationCode).EnableStatus);
            service.LocationEnableStatus(new[] { location.Id });
            Assert.Equal(EnableStatusEnum.Enable.ObjToInt(), service.GetLocationplatform(location.LocationCode).EnableStatus);

            // After the code changes, the location is found only under the new code, and after
            // deletion that lookup gives null.
            Assert.True(service.UpdateData(Form("Id", location.Id.ToString(), "LocationCode", "R01-002-001-001-01", "Row", "2")).Status);
            Assert.Equal(2, service.GetLocationplatform("R01-002-001-001-01").Row);
            Assert.True(service.DeleteData(new object[] { location.Id.ToString() }).Status);
            Assert.Null(service.GetLocationplatform("R01-002-001-001-01"));
        }
    }
}
