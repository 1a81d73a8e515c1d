/*
 * Pages departments from the Department table, matching the keyword against Code and Name.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class DepartmentService : Repository<DepartmentDto>
    {
        public PageResponseDto<DepartmentDto> GetAll(string Keyword, int PageIndex, int PageSize)
        {
            return GetPage(new { Keyword }, PageIndex, PageSize);
        }
    }
}
