/*
 * Abstracts creation of an IrControllerContext so repositories receive a factory.
 */
using IrController.DbModel.Db;
namespace IrController.Repository.Factories
{
    public interface IIrControllerContextFactory
    {
        IrControllerContext CreateDbContext();
    }
}
