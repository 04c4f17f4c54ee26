/*
 * Supplies contexts by handing each call to a new DbModel IrControllerContextFactory, invoked with
 * a null argument.
 */
using IrController.DbModel.Db;
using IrController.Repository.Attributes;
namespace IrController.Repository.Factories
{
    [LoadRepository]
    public class IrControllerContextFactory : IIrControllerContextFactory
    {
        public IrControllerContext CreateDbContext()
        {
            return new IrController.DbModel.Db.IrControllerContextFactory().CreateDbContext(null);
        }
    }
}
