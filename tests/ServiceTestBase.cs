/*
 * Gives each test class a disposable SQLite-backed context with the service set, plus helpers for
 * form data and a standard roadway. xUnit creates a new instance per test, so the constructor and
 * Dispose bracket every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DORDEBEX_Core;
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_DTO.Basic;
using DORDEBEX_IBasicService;
using JalnoLin_WCS.Example;
using Xunit;

namespace JalnoLin_WCS.Tests
{
    /// <summary>
    /// 每个测试一个 SQLite 文件，服务按示例程序的方式组装
    /// </summary>
    public abstract class ServiceTestBase : IDisposable
    {
        private readonly string _path = Path.Combine(Path.GetTempPath(), $"wcs-{Guid.NewGuid():N}.db");

        protected WCSDbContext Context { get; }

        protected IBasicService BasicService { get; }

        protected ServiceTestBase()
        {
            // Pooling=False stops a pooled connection from keeping the file open after the context
            // is disposed.
            Context = new WCSDbContext($"Data Source={_path};Pooling=False");
            BasicService = Program.CreateBasicService(Context);
        }

        /// <summary>
        /// 表单数据：键值交替
        /// </summary>
        protected static SaveModel Form(params string[] keyValues)
        {
            var mainData = new Dictionary<string, object>();
            // Reads pairs two at a time: Form("Id","3","Row","2") gives {Id:"3", Row:"2"}. An odd
            // count throws on the missing value, and a repeated key throws in Add.
            for (int i = 0; i < keyValues.Length; i += 2)
            {
                mainData.Add(keyValues[i], keyValues[i + 1]);
            }
            return new SaveModel { MainData = mainData };
        }

        /// <summary>
        /// 巷道 1（站台 1001）：4 行 2 列 2 层双深，第 2、3 行为一深
        /// </summary>
        protected void AddRoadwayWithLocations(string areaId = "0")
        {
            // areaId ties the roadway to an area; tests that add no area keep the default "0".
            Assert.True(BasicService.RoadwayInfoService.AddData(Form("RoadwayNo", "1", "InSCStationCode", "1001", "EnableStatus", "1", "AreaId", areaId)).Status);
            Assert.True(BasicService.LocationInfoService.InitializationLocation(new InitializationLocationDTO { Roadway = "1", MaxRow = 4, MaxColumn = 2, MaxLayer = 2, FirstDepthRows = new List<int> { 2, 3 } }).Status);
        }

        public void Dispose()
        {
            // Disposing first releases the database file so that the delete can succeed.
            Context.Dispose();
            File.Delete(_path);
        }
    }
}
