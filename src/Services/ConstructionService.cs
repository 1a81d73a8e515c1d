/*
 * Pages and saves constructions, filtering on each id, status, licensing authority, dam type and
 * start year.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class ConstructionService : Repository<ConstructionDto>
    {
        public PageResponseDto<ConstructionDto> GetAll(int TypeOfConstructionId, int LicenseId, int ProvinceId, int DistrictId, int CommuneId, int BasinId, int StartDate,
            bool Status, int LicensingAuthorities, string Keyword, int PageIndex, int PageSize, string DamType)
        {
            // StartDate is a year here, 0 for any, so 2015 keeps rows started in 2015; naming
            // @StartDate in this clause stops GetPage adding its own StartDate test.
            return GetPage(new { TypeOfConstructionId, LicenseId, ProvinceId, DistrictId, CommuneId, BasinId, StartDate, Status, LicensingAuthorities, Keyword, DamType },
                PageIndex, PageSize, "(@StartDate = 0 OR extract(year FROM StartDate) = @StartDate)");
        }

        public new ConstructionDto Save(ConstructionDto dto)
        {
            return Store(dto);
        }
    }
}
