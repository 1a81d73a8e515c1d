// Stand-in for Microsoft.AspNet.Identity, Microsoft.AspNet.Identity.EntityFramework and
// Microsoft.AspNet.Identity.Owin, which NuGet does not serve here: the members this site calls,
// with users kept in the AspNetUsers table through the site's own connection.
namespace Microsoft.AspNet.Identity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using Microsoft.AspNet.Identity.EntityFramework;

    public class IdentityResult
    {
        public IdentityResult(params string[] errors)
        {
            Errors = errors;
        }

        public IEnumerable<string> Errors { get; }
        /// <summary>
        /// This succeeds whenever no errors are given. ASP.NET Identity differs: there this
        /// constructor always makes a failure, and success comes from IdentityResult.Success.
        /// </summary>
        public bool Succeeded => !Errors.Any();
    }

    public class PasswordValidator
    {
        public int RequiredLength { get; set; }
    }

    public class UserManager<TUser> where TUser : IdentityUser
    {
        /// <summary>
        /// The key is made anew in each process, so a reset token stops working when the site
        /// restarts. ASP.NET Identity instead throws unless a user token provider is set.
        /// </summary>
        private static readonly byte[] TokenKey = Guid.NewGuid().ToByteArray();
        private readonly UserStore<TUser> _store;

        public UserManager(UserStore<TUser> store)
        {
            _store = store;
        }

        public PasswordValidator PasswordValidator { get; set; } = new PasswordValidator();

        public IdentityResult Create(TUser user, string password)
        {
            if (_store.FindByName(user.UserName) != null)
            {
                return new IdentityResult($"Name {user.UserName} is already taken.");
            }
            return SetPassword(user, password) ?? (_store.Create(user) ? new IdentityResult() : new IdentityResult("The user was not saved."));
        }

        /// <summary>The user with this name and password, or null.</summary>
        public TUser Find(string userName, string password)
        {
            var user = _store.FindByName(userName);
            return user != null && VerifyPassword(user.PasswordHash, password) ? user : null;
        }

        public IList<string> GetRoles(string userId)
        {
            return _store.GetRoles(userId);
        }

        public string GeneratePasswordResetToken(string userId)
        {
            var user = _store.GetById(userId);
            return user == null ? null : Token(user);
        }

        public IdentityResult ResetPassword(string userId, string token, string newPassword)
        {
            var user = _store.GetById(userId);
            if (user == null || token != Token(user))
            {
                return new IdentityResult("Invalid token.");
            }
            return SetPassword(user, newPassword) ?? (_store.Update(user) ? new IdentityResult() : new IdentityResult("The user was not saved."));
        }

        /// <summary>A token that holds until the user's stamp is renewed.</summary>
        private static string Token(TUser user)
        {
            using (var hmac = new HMACSHA256(TokenKey))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(user.Id + user.SecurityStamp)));
            }
        }

        /// <summary>Hashes the password into the user and renews its stamp; an error when the password is too short.</summary>
        private IdentityResult SetPassword(TUser user, string password)
        {
            if (password == null || password.Length < PasswordValidator.RequiredLength)
            {
                return new IdentityResult($"Passwords must be at least {PasswordValidator.RequiredLength} characters.");
            }
            var salt = Guid.NewGuid().ToByteArray();
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, 1000))
            {
                // The stored hash is the salt followed by the subkey, 48 bytes in all. It lacks
                // the leading format byte that ASP.NET Identity's PasswordHasher writes, so hashes
                // made there fail VerifyPassword here.
                user.PasswordHash = Convert.ToBase64String(salt.Concat(pbkdf2.GetBytes(32)).ToArray());
            }
            user.SecurityStamp = Guid.NewGuid().ToString();
            return null;
        }

        private static bool VerifyPassword(string hash, string password)
        {
            var bytes = Convert.FromBase64String(hash ?? "");
            if (bytes.Length != 48 || password == null)
            {
                return false;
            }
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, bytes.Take(16).ToArray(), 1000))
            {
                return pbkdf2.GetBytes(32).SequenceEqual(bytes.Skip(16));
            }
        }
    }
}

namespace Microsoft.AspNet.Identity.EntityFramework
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dapper;
    using WaterResource.Data;

    public class IdentityUser
    {
        public string Id { get; set; } = Guid.NewGuid().ToString();
        public string UserName { get; set; }
        public string Email { get; set; }
        public string PasswordHash { get; set; }
        public string SecurityStamp { get; set; }
    }

    public class UserStore<TUser> : Repository<TUser> where TUser : IdentityUser
    {
        public UserStore() : base("AspNetUsers")
        {
        }

        public bool Create(TUser user)
        {
            return Insert(user) != null;
        }

        public bool Update(TUser user)
        {
            return Store(user) != null;
        }

        public TUser FindByName(string userName)
        {
            using (var db = Open())
            {
                return db.QueryFirstOrDefault<TUser>("SELECT * FROM AspNetUsers WHERE UserName = @userName", new { userName });
            }
        }

        public IList<string> GetRoles(string userId)
        {
            using (var db = Open())
            {
                return db.Query<string>("SELECT r.Name FROM AspNetRoles r JOIN AspNetUserRoles ur ON ur.RoleId = r.Id WHERE ur.UserId = @userId", new { userId }).ToList();
            }
        }
    }
}

namespace Microsoft.AspNet.Identity.Owin
{
    using System.Linq;
    using System.Security.Principal;
    using Microsoft.AspNet.Identity.EntityFramework;
    using Microsoft.Owin;

    public class IdentityFactoryOptions<T>
    {
    }

    public class SignInManager<TUser, TKey> where TUser : IdentityUser
    {
        public SignInManager(UserManager<TUser> userManager)
        {
            UserManager = userManager;
        }

        public UserManager<TUser> UserManager { get; }

        /// <summary>The signed-in user with the names of its roles, or null for a wrong name or password.</summary>
        public IPrincipal PasswordSignIn(string userName, string password)
        {
            var user = UserManager.Find(userName, password);
            // This returns a principal and sets no cookie. ASP.NET Identity's PasswordSignIn
            // returns a SignInStatus and signs the user in through the authentication manager.
            return user == null ? null : new GenericPrincipal(new GenericIdentity(user.UserName, "Basic"), UserManager.GetRoles(user.Id).ToArray());
        }
    }

    public static class OwinContextExtensions
    {
        public static T GetUserManager<T>(this IOwinContext context)
        {
            return context.Get<T>();
        }
    }
}

namespace Owin
{
    using System;
    using Microsoft.AspNet.Identity.Owin;
    using Microsoft.Owin;

    public static class AppBuilderExtensions
    {
        public static IAppBuilder CreatePerOwinContext<T>(this IAppBuilder app, Func<IdentityFactoryOptions<T>, IOwinContext, T> createCallback)
        {
            // This only stores a factory and disposes nothing, whereas ASP.NET Identity's
            // middleware disposes each request's instance when the request ends.
            app.Properties[typeof(T).FullName] = (Func<IOwinContext, object>)(context => createCallback(new IdentityFactoryOptions<T>(), context));
            return app;
        }
    }
}
