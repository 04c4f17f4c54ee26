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
            string hashed;
            using (var context = _dbContextFactory.CreateDbContext())
            {
                hashed = CalculatePassword(loginModel.Password, loginModel.Username);
                var user = context.Users.FirstOrDefault(x => x.Username == loginModel.Username && x.Password == hashed);
                if (user == null)
                {
                    return new LogedUserModel();
                }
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
                var hashed = CalculatePassword(changePassword.OldPassword, username);
                var user = context.Users.FirstOrDefault(x => x.Username == username && x.Password == hashed);
                if (user == null)
                {
                    return new LogedUserModel();
                }
                user.Token = CalculateToken();
                user.Password = CalculatePassword(changePassword.Password, username);
                context.SaveChanges();
                return new LogedUserModel()
                {
                    Token = user.Token,
                    Username = user.Username
                };
            }
        }
        private string CalculatePassword(string password, string username)
        {
            byte[] salt = new byte[(128 / username.Count())];
            string hashed = Convert.ToBase64String(KeyDerivation.Pbkdf2(
                password: password,
                salt: salt,
                prf: KeyDerivationPrf.HMACSHA512,
                iterationCount: 10000,
                numBytesRequested: 256 / 8)
            );
            return hashed;
        }

        private string CalculateToken()
        {
            var bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            var hashstring = new SHA256Managed();
            var hash = hashstring.ComputeHash(bytes);
            hashstring.Dispose();
            var token = Convert.ToBase64String(hash);
            return token;
        }
    }
}
