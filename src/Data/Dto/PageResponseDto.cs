/*
 * One page of items plus the count of all matching rows.
 */
namespace WaterResource.Data.Dto
{
    using System.Collections.Generic;

    public class PageResponseDto<T>
    {
        public int TotalCount { get; set; }
        public List<T> Items { get; set; }
    }
}
