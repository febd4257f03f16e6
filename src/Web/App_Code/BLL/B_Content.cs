/*
 * Filters and sorts the Content table of App_Data/Data.xml, which is reread on every call, through
 * a DataView, and returns the matching rows as a new table.
 */
using System.Data;
using System.Text.RegularExpressions;
using System.Web;

namespace EvreTix.BLL
{
    public class B_Content
    {
        public DataTable Sel(string where, string order)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(HttpContext.Current.Server.MapPath("~/App_Data/Data.xml"));
            return new DataView(ds.Tables["Content"], where, order, DataViewRowState.CurrentRows).ToTable();
        }
        public DataTable GetContentList(int NodeID, string flag, string title, int type)
        {
            // Brackets [ ] * % and doubles quotes so LIKE matches them literally, e.g. title "50%"
            // becomes '%50[%]%'; newest GeneralID first.
            return Sel("NodeID=" + NodeID + " AND Status='" + flag.Replace("'", "''") + "' AND Title LIKE '%" + Regex.Replace(title, @"[\[\]*%]", "[$0]").Replace("'", "''") + "%'", "GeneralID DESC");
        }
    }
}
