/*
 * Pages license records and manages their three uploaded files under ~/Uploads/LicenseKTTV.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class LicenseKTTVService : Repository<LicenseKTTVDto>
    {
        public PageResponseDto<LicenseKTTVDto> GetAll(string Keyword, bool Status, int PageIndex, int PageSize)
        {
            return GetPage(new { Keyword, Status }, PageIndex, PageSize);
        }

        public bool Upload(int Id)
        {
            // Posted files fill FileName1 to FileName3 in order; a column without a file keeps its
            // stored name.
            return Attach(Id, Table, "FileName1", "FileName2", "FileName3");
        }

        public bool DeleteFile(string FileName1, string FileName2, string FileName3)
        {
            // Empty names are skipped; the result is false if any named file was missing.
            return DeleteFiles(Table, FileName1, FileName2, FileName3);
        }
    }
}
