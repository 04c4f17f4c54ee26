/*
 * Handles login, logout and password change under api/User/{action} by delegating to
 * IUserRepository.
 */
using IrController.Model.User;
using IrController.Repository;
using Microsoft.AspNetCore.Mvc;

namespace IrController.Api.Controllers
{
    [ApiController]
    [Route("api/[controller]/[action]")]
    public class UserController : ControllerBase
    {
        private readonly IUserRepository _userRepository;

        public UserController(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        [HttpPost]
        public LogedUserModel Login(LoginModel loginModel) => _userRepository.Login(loginModel);

        /// <summary>
        /// LogOut takes no arguments, so it depends on the caller identity the request already
        /// carries.
        /// </summary>
        [HttpGet]
        public bool LogOut() => _userRepository.LogOut();

        /// <summary>
        /// NewPasswordModel binds from the JSON body; the result has the same type as Login's.
        /// </summary>
        [HttpPost]
        public LogedUserModel ChangePassword(NewPasswordModel changePassword) => _userRepository.ChangePassword(changePassword);
    }
}
