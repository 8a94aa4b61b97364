// Stand-in for the IPAddressControl of the outside IPAddressControlLib library, which no registry
// serves: a text box that holds one IPv4 address as text, with only the members that
// AutoIPSetting uses.
using System.Net;
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
        public bool AllowInternalTab { get; set; }

        public bool AutoHeight { get; set; }

        /// <summary>
        /// The address in the text, or 0.0.0.0 when the text is no IPv4 address.
        /// </summary>
        public IPAddress IPAddress
        {
            get { return IPAddress.TryParse(Text, out IPAddress address) ? address : IPAddress.Any; }
            set { Text = value.ToString(); }
        }
    }
}
