/*
 * Reads the Node table of App_Data/Data.xml on each call and returns an M_Node holding the
 * NodeName for the given NodeID.
 */
using System.Data;
using System.Web;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Node
    {
        public M_Node GetNodeXML(int NodeID)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(HttpContext.Current.Server.MapPath("~/App_Data/Data.xml"));
            M_Node node = new M_Node();
            // With no match NodeName stays null, and with duplicate IDs the last row wins.
            foreach (DataRow dr in ds.Tables["Node"].Select("NodeID=" + NodeID))
            {
                node.NodeName = dr["NodeName"].ToString();
            }
            return node;
        }
    }
}
