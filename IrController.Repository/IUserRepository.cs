/*
 * Declares login, logout and password change; login and password change return a LogedUserModel.
 */
using IrController.Model.User;
namespace IrController.Repository
{
    public interface IUserRepository
    {
        LogedUserModel ChangePassword(NewPasswordModel changePassword);
        LogedUserModel Login(LoginModel loginModel);
        bool LogOut();
    }
}
