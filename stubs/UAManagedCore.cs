// Stand-in for the HMI runtime's core API (UAManagedCore), which no registry serves: node ids,
// localized text, the nodes of the project model with their variables, and the session with its user's token.
using System.Collections.Generic;
using FTOptix.HMIProject;

namespace UAManagedCore
{
    public record NodeId(int Id, int NamespaceIndex);

    public record LocalizedText(string Text)
    {
        public static explicit operator LocalizedText(string text) => text == null ? null : new LocalizedText(text);
        public static explicit operator string(LocalizedText text) => text?.Text;
    }

    public interface IUAVariable
    {
        object Value { get; set; }
        object GetValue();
    }

    public class UAVariable : IUAVariable
    {
        public object Value { get; set; }
        public object GetValue() => Value;
    }

    /// <summary>
    /// A node of the project model: its named children and variables, and the node that owns it.
    /// </summary>
    public class UANode : IHasAuthenticationProvider
    {
        private readonly Dictionary<string, UANode> children = new Dictionary<string, UANode>();
        private readonly Dictionary<string, IUAVariable> variables = new Dictionary<string, IUAVariable>();

        public UANode(string browseName, NodeId objectType = null)
        {
            BrowseName = browseName;
            ObjectType = objectType;
        }

        public string BrowseName { get; }
        public NodeId ObjectType { get; }
        public UANode Owner { get; private set; }
        public AuthenticationProvider AuthenticationProvider { get; set; }

        public T Add<T>(T child) where T : UANode
        {
            child.Owner = this;
            children[child.BrowseName] = child;
            return child;
        }

        public void AddVariable(string browseName, object value) => variables[browseName] = new UAVariable { Value = value };

        public T Get<T>(string browseName) where T : UANode => (T) children.GetValueOrDefault(browseName);

        public IUAVariable GetVariable(string browseName) => variables.GetValueOrDefault(browseName);

        // The runtime redraws the node here; the stand-in has nothing to draw.
        public void Refresh()
        {
        }
    }

    public class Session
    {
        private readonly List<string> namespaceUris = new List<string>();

        // The token of the user signed in on this session.
        public AuthenticationToken AuthenticationToken { get; set; }

        public int ResolveNamespaceIndex(string uri)
        {
            if (!namespaceUris.Contains(uri))
                namespaceUris.Add(uri);
            return namespaceUris.IndexOf(uri);
        }
    }
}

namespace UAManagedCore.OpcUa
{
    public static class ReferenceTypes
    {
        public static readonly NodeId HasProperty = new NodeId(46, 0);
    }

    public static class Reference
    {
        public static NodeId Encode(int namespaceIndex) => new NodeId(31, namespaceIndex);
    }
}
