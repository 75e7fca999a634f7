/*
 * Holds the server address, web service port and web service page as static strings, loaded once
 * from the lookup table by the static constructor.
 */
using System.Windows.Forms;

namespace TelteVio
{
    public class ServerInfo  
    {
        public static string IP;
        public static string WebServicePort;
        public static string WebServicePage;

        static ServerInfo()
        {
            IP = StringLookup.Get(7576);
            WebServicePort = StringLookup.Get(7608);
            WebServicePage = StringLookup.Get(7616);
        }
    }
}
