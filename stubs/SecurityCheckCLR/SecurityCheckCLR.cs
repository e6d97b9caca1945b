// Stand-in for the maker's native file-integrity check (SecurityLaunchCLR), which can't be had
// here. Nothing can be verified without it, so it always reports the files as modified.
namespace SecurityCheckCLR
{
    public class SecurityCheckCLR
    {
        private static readonly SecurityCheckCLR _instance = new SecurityCheckCLR();

        public static SecurityCheckCLR Instance()
        {
            return _instance;
        }

        public bool CheckFilesBeModified()
        {
            return true;
        }
    }
}
