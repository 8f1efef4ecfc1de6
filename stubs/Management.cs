// Stand-in for System.Management (WMI), a Windows service with no counterpart here; Mono's own
// System.Management throws NotImplementedException. Every query answers with no objects.
using System.Collections.ObjectModel;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(string queryString)
        {
        }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection();
        }
    }

    public class ManagementObjectCollection : Collection<ManagementObject>
    {
    }

    public class ManagementObject
    {
        public object this[string propertyName]
        {
            get
            {
                return null;
            }
        }
    }
}
