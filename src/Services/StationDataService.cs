/*
 * Reads timed station values from table StationData, by time range or by year.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class StationDataService : Repository<StationDataDto>
    {
        public PageResponseDto<StationDataDto> GetAll(string StationCode, double StartTime, double EndTime)
        {
            // Times are JavaScript milliseconds; BETWEEN includes both ends, and page size 0
            // returns all, ordered by Time.
            return GetPage(new { StationCode, StartTime = FromJavaScriptTime(StartTime), EndTime = FromJavaScriptTime(EndTime) }, 0, 0,
                "Time BETWEEN @StartTime AND @EndTime", "Time");
        }

        public PageResponseDto<StationDataDto> GetByYear(string StationCode, int Year)
        {
            // Year is no column, so only the extract clause uses it; an empty StationCode means
            // every station.
            return GetPage(new { StationCode, Year }, 0, 0, "extract(year FROM Time) = @Year", "Time");
        }
    }
}
