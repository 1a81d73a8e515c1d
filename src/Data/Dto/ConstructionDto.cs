/*
 * A construction row placed by province, district, commune and basin ids, and typed by
 * TypeOfConstructionId.
 */
namespace WaterResource.Data.Dto
{
    using System;

    public class ConstructionDto
    {
        /// <summary>
        /// Zero marks a new row: Store inserts it without Id, and RETURNING brings back the
        /// assigned one.
        /// </summary>
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int TypeOfConstructionId { get; set; }
        public int LicenseId { get; set; }
        public int ProvinceId { get; set; }
        public int DistrictId { get; set; }
        public int CommuneId { get; set; }
        public int BasinId { get; set; }
        /// <summary>
        /// Nullable so undated rows load; ConstructionService filters on its year.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public bool Status { get; set; }
        public int LicensingAuthorities { get; set; }
        public string DamType { get; set; }
        public int IssueState { get; set; }
    }
}
