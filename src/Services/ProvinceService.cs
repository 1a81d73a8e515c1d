/*
 * Pages provinces from the Province table, matching the keyword against Code and Name.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class ProvinceService : Repository<ProvinceDto>
    {
        public PageResponseDto<ProvinceDto> GetAll(string Keyword, int PageIndex, int PageSize)
        {
            return GetPage(new { Keyword }, PageIndex, PageSize);
        }
    }
}
