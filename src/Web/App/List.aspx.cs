/*
 * Code-behind for an admin-only page that lists the content items of one node, page by page, under
 * the name of an app record. Page_Load checks the login, reads NodeID and ID from the query
 * string, and calls Bind on the first request. Bind loads the node's content into the Egv repeater
 * through a PagedDataSource. It also rebuilds the page drop-down and the first, previous, next and
 * last links, which carry the page size, type, NodeID and ID forward. The markup calls GetTitle
 * for each row to build its link and GetColor for the app's Colors value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Common;

public partial class App_List : System.Web.UI.Page
{
    B_Content bll = new B_Content();
    B_Node bNode = new B_Node();
    protected B_Model bmode = new B_Model();
    B_User bubll = new B_User();
    /// <summary>
    /// Passed with title and type to GetContentList in Bind.
    /// </summary>
    protected string flag = "99";
    protected B_Admin badmin = new B_Admin();
    B_Role RLL = new B_Role();
    protected B_NodeRole bNr = new B_NodeRole();
    B_AuditingState ba = new B_AuditingState();
    B_Process bp = new B_Process();
    EvreTix.Model.M_NodeRole cnn = new EvreTix.Model.M_NodeRole();
    protected B_Sensitivity sll = new B_Sensitivity();

    B_App app = new B_App();
    EvreTix.Model.M_App mapp = new EvreTix.Model.M_App();

    protected int NodeID;
    protected int Cpage;//记录当前页
    protected int temppage;
    protected PagedDataSource pds = new PagedDataSource();
    protected int ModelID;//模型ID
    protected int nextpagenum;
    protected int prevpagenum;

    protected B_ModelField bfield = new B_ModelField();
    protected B_Model bmodel = new B_Model();
    protected string strAddpath = "";
    protected bool flags;

    private int type = 0;
    private int ID;
    /// <summary>
    /// Shared by Bind and GetColor; GetColor overwrites it with the app row, so it only holds the
    /// content list until GetColor runs.
    /// </summary>
    DataTable table = new DataTable();
    private string title = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before any query value is read.
        B_Admin.CheckIsLogged();
        // int.Parse throws if NodeID is absent or not numeric, so every request must carry it.
        NodeID = int.Parse(Request.QueryString["NodeID"]);
        if (!IsPostBack)
        {
            // Postbacks from the drop-down or the page-size box rebind through their own handlers
            // instead.
            Bind();
        }
        ID = DataConverter.CLng(Request.QueryString["ID"]);
        DataTable dt = app.Sel(ID);
        if (dt.Rows.Count > 0)
        {
            Label1.Text = dt.Rows[0]["AppName"].ToString();
            this.Title = dt.Rows[0]["AppName"].ToString();
        }
    }
    public string GetTitle(string GID, string Node, string Title, string ModelID)
    {
        // Loads the ModelID=3 rows again on every call, which is once per bound row.
        DataTable nr = bll.Sel("ModelID=3", "GeneralID");
        string str = "";
        // Rows of another node always get a Content.aspx link. If nr is null or empty, str stays
        // "" and no link is rendered.
        if (Node == NodeID.ToString())
        {
            if (nr != null && nr.Rows.Count > 0)
            {
                // A PhotoLook.aspx link is used as soon as any ModelID=3 row belongs to the
                // current node. Otherwise each pass leaves the Content.aspx link in str.
                for (int i = 0; i < nr.Rows.Count; i++)
                {
                    if (nr.Rows[i]["NodeID"].ToString().Equals(NodeID.ToString()))
                    {
                        str = "<a href=\"PhotoLook.aspx?modeid=" + ModelID + "&NodeID=" + NodeID + "&ID=" + DataConverter.CLng(Request.QueryString["ID"]) + "\"  target='_self'>" + BaseClass.CheckInjection(Title) + "</a>";
                        break;
                    }
                    else
                    {

                        str = "<a href=\"Content.aspx?GID=" + GID + "&modeid=" + ModelID + "&NodeID=" + NodeID + "&ID=" + DataConverter.CLng(Request.QueryString["ID"]) + "\"  target='_self'>" + BaseClass.CheckInjection(Title) + "</a>";
                    }
                }
            }
        }
        else
        {
            str = "<a href=\"Content.aspx?GID=" + GID + "&modeid=" + ModelID + "&NodeID=" + NodeID + "&ID=" + DataConverter.CLng(Request.QueryString["ID"]) + "\"  target='_self'>" + BaseClass.CheckInjection(Title) + "</a>";

        }
        return str;

    }
    protected void Bind()
    {
        int page;
        int tPage = 0;

        // A posted drop-down value wins over the query string. QueryString lookups ignore case, so
        // the links' "Currentpage" key is read here.
        if (Request.Form["DropDownList1"] != null)
        {
            tPage = DataConverter.CLng(Request.Form["DropDownList1"]);
        }
        else
        {
            tPage = DataConverter.CLng(Request.QueryString["CurrentPage"]);
        }
        page = tPage;

        // Page numbers are 1-based; a missing or zero value (the first-page link sends 0) becomes
        // page 1.
        if (page <= 0)
            page = 1;
        EvreTix.Model.M_Node node = bNode.GetNodeXML(NodeID);

        table = bll.GetContentList(NodeID, flag, title, type);
     
        Label2.Text = node.NodeName;
        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = table.DefaultView;
        pds.AllowPaging = true;
        // The page size from the form is applied second, so it overrides the query value. With
        // neither, PagedDataSource keeps its default of 10.
        if (DataConverter.CLng(Request.QueryString["txtPage"]) > 0)
        {
            pds.PageSize = Convert.ToInt32(Request.QueryString["txtPage"]);
        }
        if (DataConverter.CLng(Request.Form["txtPage"]) > 0)
        {
            pds.PageSize = Convert.ToInt32(Request.Form["txtPage"]);
        }

        pds.CurrentPageIndex = page - 1;
        // Falls back to page 1 when all rows fit on one page or the page is past the end. Example:
        // 25 rows at size 10 give 3 pages, so a request for page 5 shows page 1.
        if (table != null && (pds.PageSize >= table.Rows.Count || page > pds.PageCount))
        {
            pds.CurrentPageIndex = 0;
            page = 1;
        }
     
        Egv.DataSource = pds;
        Egv.DataBind();  //绑定数据
        int allpagenum = pds.PageCount;
        int prevpagenum = page - 1;//上一页
        int nextpagenum = page + 1;//下一页
        int endpagenum = allpagenum;//结尾
        // On the last page the next link is disabled. Example: page 3 of 3 sets nextpagenum to 3.
        if (allpagenum <= page)
        {
            nextpagenum = allpagenum;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;
        }
        // On page 1, prevpagenum is 0 and the previous link is plain text.
        if (prevpagenum <= 0)
        {
            prevpagenum = 0;
            Prevpage.Enabled = false;
        }
        else
        {
            Prevpage.Enabled = true;
        }

        // The drop-down is rebuilt on each bind so it lists exactly 1 through PageCount and shows
        // the resolved page.
        DropDownList1.Items.Clear();
        for (int i = 1; i <= allpagenum; i++)
        {
            DropDownList1.Items.Add(i.ToString());
        }
        DropDownList1.SelectedValue = page.ToString();
        // NodeID is copied into the links without URL encoding; type and ID are encoded.
        Toppage.Text = "<a href='?Currentpage=0&txtPage=" + pds.PageSize + "&type=" + Server.UrlEncode(Request["type"]) + "&NodeID=" + Request["NodeID"] + "&ID=" + Server.UrlEncode(Request["ID"]) + "' target='_self'>首页</a>";
        if (Prevpage.Enabled)
        {
            Prevpage.Text = "<a href='?Currentpage=" + prevpagenum + "&txtPage=" + pds.PageSize + "&type=" + Server.UrlEncode(Request["type"]) + "&NodeID=" + Request["NodeID"] + "&ID=" + Server.UrlEncode(Request["ID"]) + "' target='_self'>上一页</a>";
        }
        else
        {
            Prevpage.Text = "上一页";
        }
        if (Downpage.Enabled)
        {
            Downpage.Text = "<a href='?Currentpage=" + nextpagenum + "&txtPage=" + pds.PageSize + "&type=" + Server.UrlEncode(Request["type"]) + "&NodeID=" + Request["NodeID"] + "&ID=" + Server.UrlEncode(Request["ID"]) + "' target='_self'>下一页</a>";
        }
        else
        {
            Downpage.Text = "下一页";
        }
        Endpage.Text = "<a href='?Currentpage=" + endpagenum + "&txtPage=" + pds.PageSize + "&type=" + Server.UrlEncode(Request["type"]) + "&NodeID=" + Request["NodeID"] + "&ID=" + Server.UrlEncode(Request["ID"]) + "' target='_self'>尾页</a>";
    }
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        // Bind then picks up the new size from the posted txtPage value.
        ViewState["page"] = "1";
        Bind();
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        Bind();
    }
    protected string GetColor()
    {
        int ID = DataConverter.CLng(Request.QueryString["ID"]);
        // Reloads the app row for the query ID and replaces the shared table. If there is no row,
        // an empty string is returned.
        table = app.Sel(ID);
        string s = "";
        if (table.Rows.Count > 0)
        {
            if (table.Rows[0]["Colors"] != null)
            {
                 s = table.Rows[0]["Colors"].ToString();
            }
           
        }
        return s;
    }
    protected string GetID()
    {
        // Returns the NodeID query value exactly as given.
        if (Request.QueryString["NodeID"] != null || Request.QueryString["NodeID"] != "")
        {
            return Request.QueryString["NodeID"];
        }
        else
        {
            return null;
        }
    }
    protected void Egv_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
    }
}
