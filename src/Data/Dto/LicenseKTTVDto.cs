/*
 * A license row holding up to three uploaded file names, filled FileName1 to FileName3 in upload
 * order.
 */
namespace WaterResource.Data.Dto
{
    public class LicenseKTTVDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool Status { get; set; }
        public string FileName1 { get; set; }
        public string FileName2 { get; set; }
        public string FileName3 { get; set; }
    }
}
