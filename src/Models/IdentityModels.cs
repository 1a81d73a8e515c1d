/*
 * Identity types that Startup creates per request: a user manager over an Entity Framework user
 * store, and a sign-in manager built on it.
 */
namespace HydroMeteorology.Web.Models
{
    using Microsoft.AspNet.Identity;
    using Microsoft.AspNet.Identity.EntityFramework;
    using Microsoft.AspNet.Identity.Owin;
    using Microsoft.Owin;

    public class ApplicationUser : IdentityUser
    {
    }

    public class ApplicationUserManager : UserManager<ApplicationUser>
    {
        public ApplicationUserManager(UserStore<ApplicationUser> store) : base(store)
        {
        }

        public static ApplicationUserManager Create(IdentityFactoryOptions<ApplicationUserManager> options, IOwinContext context)
        {
            // The parameterless UserStore uses a default IdentityDbContext; passwords need six
            // characters, with no digit, case or symbol rule set.
            return new ApplicationUserManager(new UserStore<ApplicationUser>())
            {
                PasswordValidator = new PasswordValidator { RequiredLength = 6 }
            };
        }
    }

    public class ApplicationSignInManager : SignInManager<ApplicationUser, string>
    {
        public ApplicationSignInManager(ApplicationUserManager userManager) : base(userManager)
        {
        }

        public static ApplicationSignInManager Create(IdentityFactoryOptions<ApplicationSignInManager> options, IOwinContext context)
        {
            // Takes the user manager already created for this OWIN context, so both managers share
            // one store per request.
            return new ApplicationSignInManager(context.GetUserManager<ApplicationUserManager>());
        }
    }
}
