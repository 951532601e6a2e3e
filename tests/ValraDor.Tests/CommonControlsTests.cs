/*
 * Checks that GenericRepository stores configurations as files in the folder it is given, keyed by
 * GUID. A second instance on the same folder must read back what the first one saved, and Delete
 * must remove an entry.
 */
using System;
using System.IO;
using ValraDor.Repository.Configuration;
using ValraDor.Repository.Repositories.Implementations;
using Xunit;

namespace ValraDor.Tests;

public class CommonControlsTests
{
    public class NamedConfig : IXmlConfiguration, IXmlConfigurationWithPersistance<NamedConfig>
    {
        public string GUID { get; set; }
        public string ConfigurationName { get; set; }
    }

    [Fact]
    public void GenericRepositoryKeepsConfigurationsByGuidInItsFolder()
    {
        // A new GUID-named temp folder keeps each run apart from earlier runs and from other
        // repositories.
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        try
        {
            var repository = new GenericRepository<NamedConfig>(folder);
            var config = new NamedConfig { ConfigurationName = "Outer OSB" };
            repository.Save(config);
            repository.Save(new NamedConfig { ConfigurationName = "Inner GKB" });

            // A fresh repository on the same folder proves the data comes from disk, not from the
            // first instance's memory.
            var found = new GenericRepository<NamedConfig>(folder).GetConfigBaseInfo(false).Find(x => x.GUID == config.GUID);
            Assert.Equal("Outer OSB", found.ConfigurationName);

            repository.Delete(config.GUID);
            Assert.Null(repository.Get(config.GUID));
            Assert.Equal("Inner GKB", Assert.Single(repository.GetConfigBaseInfo(true)).ConfigurationName);
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }
}
