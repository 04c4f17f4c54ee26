/*
 * Entity recording an IR protocol, address and command with a creation time; without a Key
 * attribute, EF Core convention makes Id the key.
 */
namespace IrController.DbModel.Db.Model
{
    public class MissingCode
    {
        public int Id { get; set; }
        public string IrProtocol { get; set; }
        public string IrCommand { get; set; }
        public System.DateTime DateTimeCreated { get; set; }
        public string SAddress { get; set; }
    }
}
