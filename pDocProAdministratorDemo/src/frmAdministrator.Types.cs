/*
 * Declares delegate types, a device-type enum and a nested matcher class whose predicates test an
 * XElement client record against the matcher's clientIdentifier field. Each predicate reads the
 * record's Name child text, so they can serve as filters over a client list.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Linq;
using Topaz;
using Topaz.pDocProServerSDK;

namespace pDocProAdministratorDemo
{
    public delegate void InvokeCloseSearchForm();
    public delegate void InvokeShowMessage(string message);

    public partial class frmAdministrator : Form
    {
        #region Members

        /// <summary>
        /// This nested seven-parameter delegate shadows System's Action of the same arity inside
        /// frmAdministrator.
        /// </summary>
        public delegate void Action<T1, T2, T3, T4, T5, T6, T7>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6, T7 p7);

        #endregion

        #region Private methods

        /// <summary>
        /// The device types thus far
        /// </summary>
        enum DeviceTypes
        {
            /// <summary>
            /// Numbering starts at 1, so default(DeviceTypes), which is 0, matches no named member.
            /// </summary>
            Android = 1,
            IOS = 2,
            Windows = 3
        }

        /// <summary>
        /// Matches client elements against a client identifier
        /// </summary>
        private sealed partial class ClientNameMatcher
        {
            public bool MatchesUndetectedClient(XElement client)
            {
                // A missing Name child throws NullReferenceException. A missing UnDetectedClient
                // child short-circuits to false before conversion, and Convert.ToBoolean accepts
                // "true" but throws on non-boolean text.
                return client.Element("Name").Value == clientIdentifier
                    && client.Element("UnDetectedClient") != null
                    && Convert.ToBoolean(client.Element("UnDetectedClient").Value);
            }

            public bool MatchesClientName(XElement client)
            {
                return client.Element("Name").Value == clientIdentifier;
            }

            public bool MatchesClientNameInvariant(XElement client)
            {
                return client.Element("Name").Value == clientIdentifier.ToString(CultureInfo.InvariantCulture);
            }

            public bool MatchesClientNameValue(XElement client)
            {
                return client.Element("Name").Value == clientIdentifier;
            }
        }

        #endregion
    }
}
