/*
 * Account data for transfer, filled field by field or from an Identity user.
 */
namespace WaterResource.Data.Dto
{
    using Microsoft.AspNet.Identity.EntityFramework;

    public class AspNetUserDto
    {
        public AspNetUserDto()
        {
        }

        /// <summary>
        /// Copies Id, UserName and Email; FullName stays null and approval comes from the caller,
        /// since IdentityUser holds neither.
        /// </summary>
        public AspNetUserDto(IdentityUser user, bool isApproved)
        {
            Id = user.Id;
            UserName = user.UserName;
            Email = user.Email;
            IsApproved = isApproved;
        }

        public string Id { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string FullName { get; set; }
        public bool IsApproved { get; set; }
    }
}
