/*
 * Data holder with string Token and Username, both null until assigned.
 */
namespace IrController.Model.User
{
	public class LogedUserModel
	{
		public string Token { get; set; }
		public string Username { get; set; }
	}
}
