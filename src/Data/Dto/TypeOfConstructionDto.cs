/*
 * A construction type with an optional parent and its constructions.
 */
namespace WaterResource.Data.Dto
{
    using System.Collections.Generic;

    public class TypeOfConstructionDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int ParentId { get; set; }
        public bool Status { get; set; }
        /// <summary>
        /// Not a table column, since Repository maps only primitive, string, DateTime and decimal
        /// properties.
        /// </summary>
        public List<ConstructionDto> Constructions { get; set; }
    }
}
