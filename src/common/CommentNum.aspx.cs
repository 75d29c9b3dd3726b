/*
 * Returns a comment count as a one-line JavaScript document.write statement, so the response is
 * meant to be loaded as a script. ModelId, Id and TypeId are read from the query string and passed
 * to B_Comment.CommentNumber.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using D.BLL;

public partial class common_CommentNum : System.Web.UI.Page
{
    B_Comment bllComment = new B_Comment();
    int ModelId, Id, TypeId;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["TypeId"]))
        {
            try
            {
                TypeId = int.Parse(Request.QueryString["TypeId"]);
            }
            catch { }
        }
        // A missing or non-numeric query value leaves its field at 0, and any exception from
        // CommentNumber leaves Num at 0, so the written statement always holds an integer.
        int Num = 0;
        try
        {
            Num = bllComment.CommentNumber(ModelId, Id, TypeId);
        }
        catch { }

        StringBuilder str = new StringBuilder();
        str.Append("document.write(\"" + Num + "\")");
        Response.Write(str.ToString());
    }
}
