/*
 * Pages and saves greenhouse gas records and keeps one file each in an Uploads folder named after
 * the table.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class GreenhouseGasService : Repository<GreenhouseGasDto>
    {
        public PageResponseDto<GreenhouseGasDto> GetAll(string Keyword, bool Status, int PageIndex, int PageSize)
        {
            return GetPage(new { Keyword, Status }, PageIndex, PageSize);
        }

        public new GreenhouseGasDto Save(GreenhouseGasDto dto)
        {
            return Store(dto);
        }

        public bool Upload(int Id)
        {
            // Table is GreenhouseGas, from GreenhouseGasDto minus Dto, so files land under
            // ~/Uploads/GreenhouseGas.
            return Attach(Id, Table, "FileName");
        }

        public bool DeleteFile(string FileName)
        {
            return DeleteFiles(Table, FileName);
        }
    }
}
