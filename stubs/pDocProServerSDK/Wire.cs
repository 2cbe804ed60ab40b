// Stand-in (stubs/): the message format shared by the server SDK replacement and the
// signing-client device stand-in. It is not the product's protocol, which was not shipped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Topaz.pDocProServerSDK
{
    /// <summary>
    /// One message is a block of "key=value" lines closed by an empty line. Every value is
    /// Base64 of its UTF-8 text, so no value needs escaping; file contents are sent as their
    /// own Base64 text.
    /// </summary>
    internal static class Wire
    {
        public static void Write(TextWriter writer, Dictionary<string, string> message)
        {
            foreach (KeyValuePair<string, string> pair in message)
            {
                writer.Write(pair.Key + "=" + Convert.ToBase64String(Encoding.UTF8.GetBytes(pair.Value ?? "")) + "\n");
            }
            writer.Write("\n");
            writer.Flush();
        }

        /// <summary>Returns null when the other side closed the connection.</summary>
        public static Dictionary<string, string> Read(TextReader reader)
        {
            Dictionary<string, string> message = new Dictionary<string, string>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Length == 0)
                {
                    return message;
                }
                int split = line.IndexOf('=');
                message[line.Substring(0, split)] = Encoding.UTF8.GetString(Convert.FromBase64String(line.Substring(split + 1)));
            }
            return null;
        }
    }
}
