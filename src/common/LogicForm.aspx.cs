using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
using D.DBUtility;
using System.Runtime.Serialization.Json;

public partial class common_LogicForm : System.Web.UI.Page
{



}
