using System.Collections.Generic;
using System.Xml.Linq;

namespace Sage.tabClasses
{
    /// <summary>
    /// The properties expect RootNode to be one friendshipData item holding a key and a value. The
    /// methods expect RootNode to be the element that contains friendshipData.
    /// </summary>
    public class relationshipData
        {
            #region Properties
            private XNode _RootNode;
            public XNode RootNode { get { return _RootNode; } set { _RootNode = value; } }
            public string name
            {
                get
                {
                    string return_name = ClassBuilders._docController.nodeValue("key/string","", RootNode);
                    return return_name;
                }
                set
                {
                    ClassBuilders._docController.nodeUpdate("key/string", value, RootNode);
                }
            }
            public string relationshipLevel
            {
                get
                {
                    string return_relationshipLevel = ClassBuilders._docController.nodeValue("value/Friendship/Points", "", RootNode);
                    return return_relationshipLevel;
                }
                set
                {
                    ClassBuilders._docController.nodeUpdate("value/Friendship/Points", value, RootNode);
                }
            }
        #endregion Properties
        #region Methods
            public XNode get_RelationshipRootNode()
            {
                XNode return_RelationshipRootNode = ClassBuilders._docController.nodeReturn("friendshipData", RootNode);
                return return_RelationshipRootNode;
            }
            /// <summary>
            /// The entries are the item children of friendshipData.
            /// </summary>
            public IEnumerable<XNode> get_RelationshipNodes()
            {
                IEnumerable<XNode> return_RelationshipNodes = ClassBuilders._docController.nodesReturn("item", get_RelationshipRootNode());
                return return_RelationshipNodes;
            }
            /// <summary>
            /// Gives every entry the same Points text. Each item must have value/Friendship/Points,
            /// because the lookup is cast to XElement and assigned without a check.
            /// </summary>
            public void set_all_RelationshipLevels(string relationshipPoints)
            {
                foreach (XNode relationshipNode in get_RelationshipNodes())
                {
                ((XElement)ClassBuilders._docController.nodeReturn("value/Friendship/Points", relationshipNode)).Value = relationshipPoints;
                }
            }
        #endregion Methods
    }
}
