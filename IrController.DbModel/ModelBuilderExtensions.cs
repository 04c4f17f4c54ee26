/*
 * Adds a Seed extension method to Entity Framework Core's ModelBuilder, callable as
 * modelBuilder.Seed().
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace IrController.DbModel
{
    public static class ModelBuilderExtensions
    {
        public static void Seed(this ModelBuilder modelBuilder)
        {
        }
    }
}
