/*
 * Data holder carrying a Username and a Password as plain strings.
 */
namespace IrController.Model.User
{
	public class LoginModel
	{
		public string Username { get; set; }
		public string Password { get; set; }
	}
}
