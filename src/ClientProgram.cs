/*
 * Describes an external client program as a display description and a program name. It reads from
 * and writes to an XML element whose children are description and programName, in that order.
 */
using System.Xml;

namespace Lanneria
{
    /// <summary>
    /// Creating an instance registers it in Program.Clients, so every object built here, including
    /// loaded ones, joins that list until Deregister is called.
    /// </summary>
    public class ClientProgram
    {
        public string Description;
        public string ProgramName;

        public ClientProgram()
        {
            Program.Clients.Add(this);
        }
        public ClientProgram(string aDescription, string aProgramName) : this()
        {
            Description = aDescription;
            ProgramName = aProgramName;
        }
        public static void AddTelnetProgram()
        {
            // The instance is not kept because the constructor has already added it to
            // Program.Clients.
            new ClientProgram("Telnet", "Telnet");
        }
        public void LoadFromXml(XmlNode aXmlNode)
        {
            // Children are read by position, not by name. A missing second child makes NextSibling
            // null, and reading its InnerText then throws.
            aXmlNode = aXmlNode.FirstChild;
            Description = aXmlNode.InnerText;

            aXmlNode = aXmlNode.NextSibling;
            ProgramName = aXmlNode.InnerText;
        }
        public XmlNode ToXml()
        {
            XmlNode t = XmlNodeFactory.CreateElement("clientProgram", "");
            t.AppendChild(XmlNodeFactory.CreateElement("description", Description));
            t.AppendChild(XmlNodeFactory.CreateElement("programName", ProgramName));
            return t;
        }
        public override string ToString()
        {
            return Description;
        }
        public void Deregister()
        {
            Program.Clients.Remove(this);
        }
    }
}
