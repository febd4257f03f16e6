/*
 * Reads App_Data/Data.xml anew on each call and returns a new table of App rows whose ID matches.
 */
using System.Data;
using System.Web;

namespace EvreTix.BLL
{
    public class B_App
    {
        public DataTable Sel(int ID)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(HttpContext.Current.Server.MapPath("~/App_Data/Data.xml"));
            return new DataView(ds.Tables["App"], "ID=" + ID, "", DataViewRowState.CurrentRows).ToTable();
        }
    }
}
