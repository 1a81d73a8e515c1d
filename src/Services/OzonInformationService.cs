/*
 * Pages, saves and deletes OzonInformation records, returning rows instead of OK or FAIL, and
 * manages one file each under ~/Uploads/OzonInformation.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class OzonInformationService : Repository<OzonInformationDto>
    {
        public PageResponseDto<OzonInformationDto> GetAll(string Keyword, bool Status, int PageIndex, int PageSize)
        {
            return GetPage(new { Keyword, Status }, PageIndex, PageSize);
        }

        public new OzonInformationDto Save(OzonInformationDto dto)
        {
            return Store(dto);
        }

        public new OzonInformationDto Delete(OzonInformationDto dto)
        {
            // Returns the deleted row, or null when no row had that Id.
            return Remove(dto);
        }

        public bool Upload(int Id)
        {
            return Attach(Id, Table, "FileName");
        }

        /// <summary>Deletes the file of record <paramref name="Id"/> and clears its FileName.</summary>
        public bool DeleteFile(int Id)
        {
            var ozon = GetById(Id);
            if (ozon?.FileName == null)
            {
                return false;
            }
            // The file-delete result is ignored, so a missing file still clears FileName.
            DeleteFiles(Table, ozon.FileName);
            ozon.FileName = null;
            // Store sees a nonzero Id and updates every column, writing the null FileName.
            return Store(ozon) != null;
        }
    }
}
