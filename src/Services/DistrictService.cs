/*
 * Pages districts by province id or province code and keyword.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class DistrictService : Repository<DistrictDto>
    {
        public PageResponseDto<DistrictDto> GetAll(int CityId, string CityCode, string Keyword, int PageIndex, int PageSize)
        {
            // CityId is renamed ProvinceId so GetPage filters that column, 0 meaning any; CityCode
            // goes through the Province subquery.
            return GetPage(new { ProvinceId = CityId, CityCode, Keyword }, PageIndex, PageSize,
                "(coalesce(@CityCode, '') = '' OR ProvinceId IN (SELECT Id FROM Province WHERE Code = @CityCode))");
        }
    }
}
