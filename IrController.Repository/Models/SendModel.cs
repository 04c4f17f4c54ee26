/*
 * Holds four strings, Ip, Command, SAdress and IrProtocol, with no behavior.
 */
namespace IrController.Repository.Models
{
    public class SendModel
    {
        public string Ip { get; set; }
        public string Command { get; set; }
        public string SAdress { get; set; }
        public string IrProtocol { get; set; }
    }
}
