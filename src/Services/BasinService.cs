/*
 * Pages basins from the Basin table by status and keyword.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class BasinService : Repository<BasinDto>
    {
        public PageResponseDto<BasinDto> GetAll(bool Status, string Keyword, bool isDetail, int PageIndex, int PageSize)
        {
            var page = GetPage(new { Status, Keyword }, PageIndex, PageSize);
            // Summary lists drop Description after loading; the query still reads it.
            if (!isDetail)
            {
                page.Items.ForEach(basin => basin.Description = null);
            }
            return page;
        }
    }
}
