using System;
using System.Reflection;
using oracle.bi.ui.cs.fwk.common;

namespace oracle.bi.ui.cs.fwk.util
{
    public class VersionUtil
    {

        /// <summary>
        /// Checks whether the serverVersion is supported by this CS framework.
        /// </summary>
        /// <param name="serverVersion">Version of the server code base.</param>
        /// <returns>true if the server version is supported; false otherwise</returns>
        public static bool isSupportedServerVersion(String serverVersion)
        {
            if (serverVersion == null) return false;
            try
            {
                double clientVersion;
                clientVersion = Convert.ToDouble(FwkConstants.CLIENT_VERSION_STRING, System.Globalization.CultureInfo.InvariantCulture);
                double srvrVersion = Convert.ToDouble(serverVersion, System.Globalization.CultureInfo.InvariantCulture);
                return clientVersion >= srvrVersion;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks whether the provided member should be supported/serialized for targetVersion.
        /// This is determined by the presence of the attribute oracle.bi.ui.cs.fwk.util.ClientVersion
        /// and the provided targetVersion's presence therein.
        /// </summary>
        /// <param name="memInfo">MemberInfo class, field, method class information.</param>
        /// <param name="targetVersion">Version against which the member is to serialized.</param>
        /// <returns>true if the field represented by FieldInfo is supported in targetVersion; false otherwise.</returns>
        public static bool isMemberSupported(MemberInfo memInfo, double targetVersion)
        {
            if (memInfo == null)
                return false;
            foreach (Object attr in memInfo.GetCustomAttributes(true))
            {
                if (attr is ClientVersion)
                {
                    double[] versions = ((ClientVersion)attr).Versions;
                    return isSupportedByServer(targetVersion, versions);
                }
            }
            return true;
        }

        /// <summary>
        /// With a single version, the member is supported from that version upward. With several,
        /// the one whose whole-number part matches the target decides. For example, {1.5, 2.3} with
        /// target 2.1 gives false. If none matches, the target must reach the highest whole-number
        /// part listed.
        /// </summary>
        public static bool isSupportedByServer(double targetVersion, params double[] versions)
        {
            if (versions == null || versions.Length == 0) return true;
            if (versions.Length == 1) return targetVersion >= versions[0];
            int targetVersionInt = (int)targetVersion;
            int maxSupportedVersionRegion = targetVersionInt;
            foreach (double ver in versions)
            {
                int annotatedVersionRegion = (int)ver;
                if (annotatedVersionRegion == targetVersionInt)
                    return targetVersion >= ver;
                else if (annotatedVersionRegion > maxSupportedVersionRegion)
                    maxSupportedVersionRegion = annotatedVersionRegion;
            }
            return targetVersionInt >= maxSupportedVersionRegion;
        }

    }
}
