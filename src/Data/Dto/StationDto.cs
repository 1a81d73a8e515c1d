/*
 * A station row with district, commune, type, status and two uploaded file names.
 */
namespace WaterResource.Data.Dto
{
    using System;

    public class StationDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int DistrictId { get; set; }
        public int CommuneId { get; set; }
        public int StationTypeId { get; set; }
        public bool Status { get; set; }
        /// <summary>
        /// Its year drives StationService's StartDate and EndDate range.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public string FileName1 { get; set; }
        public string FileName2 { get; set; }
    }
}
