/*
 * One timed value recorded for a construction, named by its code.
 */
namespace WaterResource.Data.Dto
{
    using System;

    public class StoragePreDataDto
    {
        public string ConstructionCode { get; set; }
        public DateTime Time { get; set; }
        public double Value { get; set; }
    }
}
