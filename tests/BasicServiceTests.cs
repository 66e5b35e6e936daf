/*
 * Checks that an area's status controls assignment for its roadway. With area 1 enabled, station
 * 1001 on roadway 1 gets a storage-inbound location; once the area is set to Disable,
 * AssignLocation returns null.
 */
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Helper;
using Xunit;

namespace JalnoLin_WCS.Tests
{
    public class BasicServiceTests : ServiceTestBase
    {
        [Fact]
        public void DisabledAreaRefusesAssignLocationForItsRoadway()
        {
            Assert.True(BasicService.AreaInfoService.AddData(Form("AreaStatus", "1")).Status);
            AddRoadwayWithLocations("1");
            Assert.NotNull(BasicService.LocationInfoService.AssignLocation("1001", TaskTypeEnum.StorageInbound.ObjToInt()));

            Assert.True(BasicService.AreaInfoService.UpdateData(Form("Id", "1", "AreaStatus", EnableEnum.Disable.ObjToInt().ToString())).Status);
            Assert.Null(BasicService.LocationInfoService.AssignLocation("1001", TaskTypeEnum.StorageInbound.ObjToInt()));
        }
    }
}
