using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ValraDor.Repository.Configuration;

namespace ValraDor.Repository.Repositories.Implementations
{
    /// <summary>
    /// Configurations of type T, one XML file per configuration, named by its GUID, in one folder.
    /// </summary>
    public class GenericRepository<T>
        where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
    {
        private readonly string _folder;
        private readonly XmlSerializer _serializer = new XmlSerializer(typeof(T));
        /// <summary>
        /// Loaded on first use and then kept; Save and Delete update it so it matches the folder
        /// without a reload.
        /// </summary>
        private List<T> _configurations;

        public GenericRepository(string folder)
        {
            _folder = folder;
        }

        /// <summary>Ids and names of all configurations; reload reads the folder again.</summary>
        public List<ConfigBaseInfo> GetConfigBaseInfo(bool reload)
        {
            return GetConfigurations(reload).Select(x => new ConfigBaseInfo { GUID = x.GUID, ConfigurationName = x.ConfigurationName }).ToList();
        }

        /// <summary>
        /// Searches the cached list only, so files added by others appear after a reload; gives
        /// null for an unknown GUID.
        /// </summary>
        public T Get(string guid) => GetConfigurations(false).Find(x => x.GUID == guid);

        /// <summary>Writes the configuration, giving it a new GUID if it has none.</summary>
        public void Save(T configuration)
        {
            if (string.IsNullOrEmpty(configuration.GUID))
                configuration.GUID = Guid.NewGuid().ToString();

            // Creates the folder when absent, so the first save works on a fresh path.
            Directory.CreateDirectory(_folder);
            using (var stream = File.Create(GetPath(configuration.GUID)))
                _serializer.Serialize(stream, configuration);

            var configurations = GetConfigurations(false);
            // Drops any cached entry with the same GUID first, so the list holds one copy per
            // configuration.
            configurations.RemoveAll(x => x.GUID == configuration.GUID);
            configurations.Add(configuration);
        }

        public void Delete(string guid)
        {
            File.Delete(GetPath(guid));
            GetConfigurations(false).RemoveAll(x => x.GUID == guid);
        }

        private string GetPath(string guid) => Path.Combine(_folder, guid + ".xml");

        private List<T> GetConfigurations(bool reload)
        {
            if (_configurations == null || reload)
            {
                _configurations = new List<T>();
                // A missing folder gives an empty list rather than an error.
                if (Directory.Exists(_folder))
                {
                    // Sorted by path so the list order is the same on every load, whatever order
                    // the file system returns.
                    foreach (var file in Directory.GetFiles(_folder, "*.xml").OrderBy(x => x))
                    {
                        using var stream = File.OpenRead(file);
                        _configurations.Add((T)_serializer.Deserialize(stream));
                    }
                }
            }

            return _configurations;
        }
    }
}
