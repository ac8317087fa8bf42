// Stand-in for Mono.Xml.SecurityParser of Unity's Mono runtime: reads an XML text into a SecurityElement tree.
using System.Security;
using System.Xml.Linq;

namespace Mono.Xml
{
    public class SecurityParser
    {
        SecurityElement root;

        public void LoadXml(string xml) { root = Convert(XDocument.Parse(xml).Root); }

        public SecurityElement ToXml() { return root; }

        static SecurityElement Convert(XElement e)
        {
            SecurityElement s = new SecurityElement(e.Name.LocalName);
            foreach (XAttribute a in e.Attributes()) s.AddAttribute(a.Name.LocalName, SecurityElement.Escape(a.Value));
            bool hasChildren = false;
            foreach (XElement c in e.Elements()) { s.AddChild(Convert(c)); hasChildren = true; }
            if (!hasChildren && e.Value.Length > 0) s.Text = SecurityElement.Escape(e.Value);
            return s;
        }
    }
}
