/*
 * One timed measurement of a station, identified by station code.
 */
namespace WaterResource.Data.Dto
{
    using System;

    public class StationDataDto
    {
        public string StationCode { get; set; }
        public DateTime Time { get; set; }
        public double Value { get; set; }
    }
}
