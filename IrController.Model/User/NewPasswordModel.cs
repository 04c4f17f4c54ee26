/*
 * Data holder carrying Password and OldPassword as two string properties.
 */
namespace IrController.Model.User
{
	public class NewPasswordModel
	{
		public string Password { get; set; }
		public string OldPassword { get; set; }
	}
}
