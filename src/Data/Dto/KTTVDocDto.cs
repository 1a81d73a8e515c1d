/*
 * A document row with issuing agency, issue date and one file name.
 */
namespace WaterResource.Data.Dto
{
    using System;

    public class KTTVDocDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int TypeId { get; set; }
        public string AgencyIssued { get; set; }
        /// <summary>
        /// Undated rows drop out once either date bound is set.
        /// </summary>
        public DateTime? IssueDate { get; set; }
        public bool Status { get; set; }
        public string FileName { get; set; }
    }
}
