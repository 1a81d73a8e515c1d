/*
 * Pages and saves station rows by place, type, status, keyword and start-year range, and manages
 * two uploaded files each.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class StationService : Repository<StationDto>
    {
        private const string Years = "(@StartDate = 0 OR extract(year FROM StartDate) >= @StartDate) AND (@EndDate = 0 OR extract(year FROM StartDate) <= @EndDate)";

        public PageResponseDto<StationDto> GetAll(int DistrictId, int CommuneId, int StationTypeId, bool Status, string Keyword, int StartDate, int EndDate, int PageIndex, int PageSize)
        {
            return GetPage(new { DistrictId, CommuneId, StationTypeId, Status, Keyword, StartDate, EndDate }, PageIndex, PageSize, Years);
        }

        public PageResponseDto<StationDto> GetAllWithMultiType(int DistrictId, int CommuneId, int[] StationTypeIds, bool Status, string Keyword, int StartDate, int EndDate, int PageIndex, int PageSize)
        {
            // StationTypeIds is no column, so only this clause uses it; an empty array matches all
            // types.
            return GetPage(new { DistrictId, CommuneId, StationTypeIds, Status, Keyword, StartDate, EndDate }, PageIndex, PageSize, Years + " AND (cardinality(@StationTypeIds) = 0 OR StationTypeId = ANY(@StationTypeIds))");
        }

        public PageResponseDto<StationDto> GetStationsForHomepage(int StationTypeId, bool Status, string Keyword, int PageIndex, int PageSize)
        {
            // No year clause here, so only type, status and keyword filter.
            return GetPage(new { StationTypeId, Status, Keyword }, PageIndex, PageSize);
        }

        public new StationDto Save(StationDto dto)
        {
            return Store(dto);
        }

        public bool Upload(int Id, string FolderName)
        {
            // The first file goes to FileName1, the second to FileName2; a column without a file
            // keeps its stored name.
            return Attach(Id, FolderName, "FileName1", "FileName2");
        }

        public bool DeleteFile(string FileName1, string FileName2, string FolderName)
        {
            // False when either named file was missing; empty names are skipped.
            return DeleteFiles(FolderName, FileName1, FileName2);
        }
    }
}
