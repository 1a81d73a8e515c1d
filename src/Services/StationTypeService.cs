/*
 * Pages station types by status and keyword through the shared Repository paging, with no extra
 * condition or order.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class StationTypeService : Repository<StationTypeDto>
    {
        public PageResponseDto<StationTypeDto> GetAll(bool Status, string Keyword, int PageIndex, int PageSize)
        {
            return GetPage(new { Status, Keyword }, PageIndex, PageSize);
        }
    }
}
