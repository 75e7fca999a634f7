namespace JFTUtility
{
    /// <summary>
    /// Stand-in for the Windows keyboard hook, which does not exist under Mono: it hooks nothing and
    /// records only whether it is set.
    /// </summary>
    public class Hook
    {
        private static Hook instance;

        private bool isSet;

        public static Hook Instance()
        {
            if (instance == null)
            {
                instance = new Hook();
            }
            return instance;
        }

        public void SetHook()
        {
            isSet = true;
        }

        public void UnHook()
        {
            isSet = false;
        }
    }
}
