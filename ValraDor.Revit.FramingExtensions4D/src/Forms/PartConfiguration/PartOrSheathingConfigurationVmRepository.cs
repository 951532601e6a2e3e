using System;
using System.IO;
using ValraDor.Repository.Configuration;
using ValraDor.Repository.Repositories.Implementations;
using ValraDor.Utilities.AppDomainUtils;

namespace ValraDor.Revit.FramingExtensions4D.Forms.PartConfiguration
{
    /// <summary>
    /// The one repository of the configurations of type T: a folder named for the type in the
    /// component's data folder, or in the user's local application data when none is set.
    /// </summary>
    public static class PartOrSheathingConfigurationVmRepository<T>
        where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
    {
        private static GenericRepository<T> _repository;

        public static GenericRepository<T> GetRepository()
        {
            if (_repository == null)
            {
                string root = ConfigAppDomain.GetComponentDataFolderPathDomain();
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ValraDor");
                _repository = new GenericRepository<T>(Path.Combine(root, typeof(T).Name));
            }

            return _repository;
        }
    }
}
