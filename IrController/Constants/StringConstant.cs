/*
 * Three fixed labels; EDIT alone carries a trailing space.
 */
namespace IrController.Constants
{
    public static class StringConstant
    {
        public const string ADD = "Add";
        public const string EDIT = "Edit ";
        public const string REMOVED = "Removed";
    }
}
