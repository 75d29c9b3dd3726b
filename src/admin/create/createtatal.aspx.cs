/*
 * Runs a full site generation pass on the first request after a login check. When the site's
 * ServerThread setting is 1, it resets static state on B_Create_Rule and redirects to
 * CreateRule.aspx. Otherwise it runs each generation step in turn on the first row from readFile,
 * reporting progress through bllCreate between steps.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using D.Model;

using D.Garvanex;

public partial class admin_create_createtatal : System.Web.UI.Page
{
    //实例化管理类 
    B_Admin bllAdmin = new B_Admin();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_Create_Rule bllCreateRule = new B_Create_Rule();
    B_Create bllCreate = new B_Create();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelSite = bllSite.GetModel();

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            //生成数据
            if (modelSite.ServerThread == 1)
            {
                // These fields are static, so the values persist beyond this request for the whole
                // application.
                B_Create_Rule.IsExecute = true;
                B_Create_Rule.per = 0;
                Response.Redirect("CreateRule.aspx");
                return;
            }

            // Only the first row is used below, so an empty table makes dt.Rows[0] throw.
            DataTable dt = bllCreateRule.readFile();
            bllCreate.beginProgress();
            bllCreate.setTatal(1);
            // Progress is a running percentage, rising 0, 5, 15, 35, 65, 90, then 100 as steps
            // finish.
            bllCreate.setProgress(0);

            bllCreateRule.CreateIndex(dt.Rows[0], false);
            bllCreate.setProgress(5);

            bllCreateRule.CreateModel(dt.Rows[0], false);
            bllCreate.setProgress(15);

            bllCreateRule.CreateColumn(dt.Rows[0], false);
            bllCreate.setProgress(35);

            bllCreateRule.CreateModelInfo(dt.Rows[0], false);
            bllCreate.setProgress(65);

            bllCreateRule.CreateColumnInfo(dt.Rows[0], false);
            bllCreate.setProgress(90);

            //生成专题信息
            bllCreateRule.CreateSinglePage(dt.Rows[0]);

            bllCreate.setProgress(100);
            bllCreate.finishProgress();
            bllCreate.ClearHashTable();
            // Ends the response here, so no page markup follows the generation run.
            Response.End();
        }


    }
}
