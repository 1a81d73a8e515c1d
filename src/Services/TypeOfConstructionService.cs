/*
 * Pages construction types by parent, status and keyword, and loads one type together with its
 * constructions. GetSingle reads the type through the Repository, then fills Constructions with a
 * second query on the same Id, ordered by construction Id.
 */
namespace WaterResource.Service
{
    using System.Linq;
    using Dapper;
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class TypeOfConstructionService : Repository<TypeOfConstructionDto>
    {
        public PageResponseDto<TypeOfConstructionDto> GetAll(int ParentId, bool Status, string Keyword, int PageIndex, int PageSize)
        {
            return GetPage(new { ParentId, Status, Keyword }, PageIndex, PageSize);
        }

        /// <summary>The type with its constructions whose IssueState is <paramref name="IssueState"/> (0: all).</summary>
        public TypeOfConstructionDto GetSingle(int Id, int IssueState)
        {
            var type = GetById(Id);
            // An unknown Id returns null without opening a connection, so Constructions is filled
            // only for a type that exists.
            if (type != null)
            {
                using (var db = Open())
                {
                    type.Constructions = db.Query<ConstructionDto>("SELECT * FROM Construction WHERE TypeOfConstructionId = @Id"
                        + " AND (@IssueState = 0 OR IssueState = @IssueState) ORDER BY Id", new { Id, IssueState }).ToList();
                }
            }
            return type;
        }
    }
}
