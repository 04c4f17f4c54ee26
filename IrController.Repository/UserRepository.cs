/*
 * Handles login, logout and password change against the Users table, keeping one session token per
 * user in the database. Passwords are hashed with PBKDF2-HMAC-SHA512 and checked in memory against
 * each user with the given name. A successful login or password change writes a new random token,
 * and logout blanks it. Logout and password change take the user name from
 * Thread.CurrentPrincipal.
 */
using IrController.Model.User;
using IrController.Repository.Attributes;
using IrController.Repository.Factories;
using Microsoft.AspNetCore.Cryptography.KeyDerivation;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
namespace IrController.Repository
{
    [LoadRepository]
    public class UserRepository : IUserRepository
    {
        private readonly IIrControllerContextFactory _dbContextFactory;
        public UserRepository(IIrControllerContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }
        public LogedUserModel Login(LoginModel loginModel)
        {
            using (var context = _dbContextFactory.CreateDbContext())
            {
                // The name filter runs in SQL; AsEnumerable moves the hash check into memory,
                // where each stored password supplies its own salt to CalculatePassword.
                var user = context.Users.Where(x => x.Username == loginModel.Username).AsEnumerable()
                    .FirstOrDefault(x => x.Password == CalculatePassword(loginModel.Password, x.Username, x.Password));
                if (user == null)
                {
                    // A failed login yields an empty model with no token or username.
                    return new LogedUserModel();
                }
                // The new token overwrites the previous one, so a user has one stored token at a
                // time.
                user.Token = CalculateToken();
                context.SaveChanges();
                return new LogedUserModel()
                {
                    Token = user.Token,
                    Username = user.Username
                };
            }
        }
        public bool LogOut()
        {
            // When no user matches, nothing is saved and true is still returned.
            string username = Thread.CurrentPrincipal?.Identity.Name;
            using (var context = _dbContextFactory.CreateDbContext())
            {
                var user = context.Users.FirstOrDefault(x => x.Username == username);
                if (user != null)
                {
                    user.Token = "";
                    context.SaveChanges();
                }
            }
            return true;
        }
        public LogedUserModel ChangePassword(NewPasswordModel changePassword)
        {
            using (var context = _dbContextFactory.CreateDbContext())
            {
                var username = Thread.CurrentPrincipal?.Identity.Name;
                // The old password is verified as in Login, but for the principal's name.
                var user = context.Users.Where(x => x.Username == username).AsEnumerable()
                    .FirstOrDefault(x => x.Password == CalculatePassword(changePassword.OldPassword, username, x.Password));
                if (user == null)
                {
                    return new LogedUserModel();
                }
                user.Token = CalculateToken();
                // With no stored value a fresh 16-byte random salt is drawn, so the new password
                // is saved in salt.hash form.
                user.Password = CalculatePassword(changePassword.Password, username);
                context.SaveChanges();
                return new LogedUserModel()
                {
                    Token = user.Token,
                    Username = user.Username
                };
            }
        }
        /// <summary>
        /// A new password gets a random salt, kept before the hash as "salt.hash"; a stored password is checked with its own salt,
        /// or, stored as a bare hash, with the zero salt that such hashes were made with.
        /// </summary>
        private string CalculatePassword(string password, string username, string stored = null)
        {
            // Null stored means a new hash; a value containing a dot splits into salt and hash; a
            // value without one is a bare hash.
            var parts = stored?.Split('.');
            byte[] salt = parts == null ? RandomNumberGenerator.GetBytes(16) : parts.Length > 1 ? Convert.FromBase64String(parts[0]) : new byte[(128 / username.Count())];
            // A 32-byte key gives a 44-character Base64 hash, and a 16-byte salt gives 24
            // characters, so a new salt.hash value is 69 characters long.
            string hashed = Convert.ToBase64String(KeyDerivation.Pbkdf2(
                password: password,
                salt: salt,
                prf: KeyDerivationPrf.HMACSHA512,
                iterationCount: 10000,
                numBytesRequested: 256 / 8)
            );
            // A bare stored hash is compared with a bare result, so no salt prefix is added in
            // that case.
            return parts?.Length == 1 ? hashed : Convert.ToBase64String(salt) + "." + hashed;
        }

        private string CalculateToken()
        {
            // 32 random bytes hashed with SHA-256 give 32 bytes, Base64-encoded as 44 characters.
            var bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            var sha256 = new SHA256Managed();
            var hash = sha256.ComputeHash(bytes);
            sha256.Dispose();
            var token = Convert.ToBase64String(hash);
            return token;
        }
    }
}
