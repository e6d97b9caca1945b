// Stand-in for the maker's TS.Common assembly (TS.Common.Helper), which can't be had here.
using System.Diagnostics;
using System.Linq;

namespace TS.Common.Helper
{
    public static class MultProcessHelper
    {
        /// <summary>
        /// The other running process of this program (same process name, another id), or null.
        /// </summary>
        public static Process RunningInstance()
        {
            var current = Process.GetCurrentProcess();
            return Process.GetProcessesByName(current.ProcessName).FirstOrDefault(p => p.Id != current.Id);
        }

        /// <summary>
        /// Bringing the instance's window to the front needs Windows' window API, which this
        /// stand-in doesn't have, so it does nothing.
        /// </summary>
        public static void HandleRunningInstance(Process instance)
        {
        }
    }
}
