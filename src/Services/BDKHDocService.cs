/*
 * Pages and saves BDKHDoc documents and keeps one file each under a caller-named Uploads folder.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class BDKHDocService : Repository<BDKHDocDto>
    {
        public PageResponseDto<BDKHDocDto> GetAll(int TypeId, string Keyword, bool Status, int PageIndex, int PageSize)
        {
            // TypeId 0 means any type and Status always filters; PageIndex 3 with PageSize 10
            // skips 20 rows.
            return GetPage(new { TypeId, Keyword, Status }, PageIndex, PageSize);
        }

        public new BDKHDocDto Save(BDKHDocDto dto)
        {
            // Returns the written row, or null, instead of the base OK or FAIL.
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
