/*
 * Pages the storage readings of one construction whose Time lies between two dates, ordered by
 * Time through the shared Repository paging; SQL BETWEEN keeps both end dates.
 */
namespace WaterResource.Service
{
    using System;
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class StoragePreDataService : Repository<StoragePreDataDto>
    {
        public PageResponseDto<StoragePreDataDto> GetAll(string ConstructionCode, DateTime StartDate, DateTime EndDate, int PageIndex, int PageSize)
        {
            return GetPage(new { ConstructionCode, StartDate, EndDate }, PageIndex, PageSize, "Time BETWEEN @StartDate AND @EndDate", "Time");
        }
    }
}
