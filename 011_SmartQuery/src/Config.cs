/*
 * Gives one shared Config whose Info property reads a ConfigurationInfo from SmartQuery.cfg
 * through GenericStorage on first use, or makes a new one when Read returns null; Save writes that
 * cached object back.
 */
namespace SmartQuery
{
    class Config : GenericStorage
    {
        static Config _instance;

        public const string CONFIG_FILE_NAME = "SmartQuery.cfg";

        static ConfigurationInfo _info;

        public static Config Instance { 
            get {
                if (_instance == null)
                {
                    _instance = new Config();
                }
                return _instance;
            } 
        }
        
        public Config(): base(CONFIG_FILE_NAME,typeof(ConfigurationInfo))
        {
                   
        }


        public ConfigurationInfo Info
        {
            get
            {
                if (_info == null)
                {
                    _info = (ConfigurationInfo)Read();
                    if (_info == null)
                    {
                        _info = new ConfigurationInfo();
                    }
                }
                return _info;
            }
        }

        public void Save()
        {
            Write(_info);
            // Dropping the cache makes the next Info access read the file again instead of reusing
            // the saved object.
            _info = null;
        }

    }
}
