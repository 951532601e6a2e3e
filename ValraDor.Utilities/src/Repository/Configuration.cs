namespace ValraDor.Repository.Configuration
{
    /// <summary>A configuration saved as XML, known by its id and its name.</summary>
    public interface IXmlConfiguration
    {
        string GUID { get; set; }

        string ConfigurationName { get; set; }
    }

    /// <summary>A configuration of type T that a GenericRepository&lt;T&gt; stores.</summary>
    public interface IXmlConfigurationWithPersistance<T>
        where T : IXmlConfiguration
    {
    }

    /// <summary>Id and name of a stored configuration.</summary>
    public class ConfigBaseInfo
    {
        public string GUID { get; set; }

        public string ConfigurationName { get; set; }
    }
}
