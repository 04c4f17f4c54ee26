/*
 * Empty marker attribute placed on the repository classes and the context factory.
 */
using System;

namespace IrController.Repository.Attributes
{
    public sealed class LoadRepositoryAttribute : Attribute
    {
        public LoadRepositoryAttribute()
        {
        }
    }
}
