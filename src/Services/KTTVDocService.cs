/*
 * Pages, saves and attaches a file to KTTVDoc documents, filtering by type, issuing agency,
 * issue-date range, keyword and status.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class KTTVDocService : Repository<KTTVDocDto>
    {
        public PageResponseDto<KTTVDocDto> GetAll(int TypeId, string AgencyIssued, double TuNgay, double DenNgay, string Keyword, bool Status, int PageIndex, int PageSize)
        {
            // TuNgay and DenNgay are JavaScript millisecond times, 0 for an open bound; raw values
            // let the clause test for 0 while From and To hold the dates compared, so TuNgay 0
            // with DenNgay set keeps rows up to that date.
            return GetPage(new { TypeId, AgencyIssued, TuNgay, DenNgay, From = FromJavaScriptTime(TuNgay), To = FromJavaScriptTime(DenNgay), Keyword, Status },
                PageIndex, PageSize, "(@TuNgay = 0 OR IssueDate >= @From) AND (@DenNgay = 0 OR IssueDate <= @To)");
        }

        public new KTTVDocDto Save(KTTVDocDto dto)
        {
            return Store(dto);
        }

        public bool Upload(int Id, string FolderName)
        {
            return Attach(Id, FolderName, "FileName");
        }

        public bool DeleteFile(string FileName, string FolderName)
        {
            return DeleteFiles(FolderName, FileName);
        }
    }
}
