/*
 * Attribute listing the versions that VersionUtil.isMemberSupported compares with a target version
 * for a class or property.
 */
using System;

namespace oracle.bi.ui.cs.fwk.util
{
    public class ClientVersion : Attribute
    {
        private double[] versions;

        public ClientVersion(params double[] versions)
        {
            this.versions = versions;
        }

        public double[] Versions
        {
            get { return versions; }
        }
    }
}
