/*
 * Pages communes by district id, or by province and district codes through a subquery.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class CommuneService : Repository<CommuneDto>
    {
        public PageResponseDto<CommuneDto> GetAll(int DistrictId, string CityCode, string DistrictCode, string Keyword, int PageIndex, int PageSize)
        {
            // CityCode and DistrictCode are no Commune columns, so only this clause uses them;
            // CityCode set and DistrictCode empty keeps communes of every district in that
            // province.
            return GetPage(new { DistrictId, CityCode, DistrictCode, Keyword }, PageIndex, PageSize,
                "(coalesce(@CityCode, '') = '' AND coalesce(@DistrictCode, '') = '' OR DistrictId IN (SELECT d.Id FROM District d"
                + " JOIN Province p ON p.Id = d.ProvinceId WHERE coalesce(@CityCode, '') IN ('', p.Code) AND coalesce(@DistrictCode, '') IN ('', d.Code)))");
        }
    }
}
