/*
 * Holds a node's name, which B_Node.GetNodeXML fills from Data.xml.
 */
namespace EvreTix.Model
{
    public class M_Node
    {
        public string NodeName { get; set; }
    }
}
