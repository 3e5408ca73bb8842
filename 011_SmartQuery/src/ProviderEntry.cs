/*
 * Holds a provider's type specifier and ID, plus a data-provider reference that the constructor
 * leaves null.
 */
using System;
using SVRCLib;

namespace SmartQuery
{
    public struct ProviderEntry
    {
        public SmartQuery.ISmartQueryDataProvider _dataProvider;
        public String typeSpec;
        public String providerID;

        public ProviderEntry(String typeSpecifier, String ID)
        {
            typeSpec = typeSpecifier;
            providerID = ID;
            _dataProvider = null;
        }
    }
}
