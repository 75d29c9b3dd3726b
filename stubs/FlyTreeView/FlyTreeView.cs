// Stand-in for NineRays.WebControls.FlyTreeView: a tree of nested lists with check boxes / radio buttons
// and links. A node with PopulateNodesOnDemand shows "+"; clicking it posts back, raises PopulateNodes
// for that node and shows the children added. The whole tree is kept in ViewState; the check boxes and
// the expanded nodes are read back from the posted form (IPostBackDataHandler).
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NineRays.WebControls
{
    [ParseChildren(true), PersistChildren(false)]
    public class FlyTreeView : WebControl, IPostBackEventHandler, IPostBackDataHandler
    {
        private static readonly object EventPopulateNodes = new object();
        private readonly FlyTreeNodeCollection nodes = new FlyTreeNodeCollection();

        public FlyTreeView()
            : base(HtmlTextWriterTag.Div)
        {
        }

        public FlyTreeNodeCollection Nodes
        {
            get { return nodes; }
        }

        /// <summary>展开一个按需加载的节点时引发</summary>
        public event FlyTreeNodeEventHandler PopulateNodes
        {
            add { Events.AddHandler(EventPopulateNodes, value); }
            remove { Events.RemoveHandler(EventPopulateNodes, value); }
        }

        protected virtual void OnPopulateNodes(FlyTreeNodeEventArgs e)
        {
            FlyTreeNodeEventHandler handler = (FlyTreeNodeEventHandler)Events[EventPopulateNodes];
            if (handler != null) handler(this, e);
        }

        #region 节点路径（各级下标，以 _ 相连）
        private FlyTreeNode FindNode(string path)
        {
            FlyTreeNodeCollection list = nodes;
            FlyTreeNode node = null;
            foreach (string part in path.Split('_'))
            {
                int i;
                if (list == null || !int.TryParse(part, out i) || i < 0 || i >= list.Count) return null;
                node = list[i];
                list = node.ChildNodes;
            }
            return node;
        }

        private static void Walk(FlyTreeNodeCollection list, string prefix, Action<FlyTreeNode, string> action)
        {
            for (int i = 0; i < list.Count; i++)
            {
                string path = prefix + i;
                action(list[i], path);
                Walk(list[i].ChildNodes, path + "_", action);
            }
        }
        #endregion

        #region 回发
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument == null || !eventArgument.StartsWith("p")) return;
            FlyTreeNode node = FindNode(eventArgument.Substring(1));
            if (node == null) return;
            if (node.PopulateNodesOnDemand && !node.Populated)
            {
                node.Populated = true;
                OnPopulateNodes(new FlyTreeNodeEventArgs(node));
            }
            node.Expanded = true;
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string[] checkedPaths = postCollection.GetValues(UniqueID + IdSeparator + "c") ?? new string[0];
            string expanded = "," + postCollection[UniqueID + IdSeparator + "x"] + ",";
            Walk(nodes, "", delegate(FlyTreeNode node, string path)
            {
                if (node.IsCheckbox)
                {
                    if (node.RadioGroup.Length > 0)
                        node.Checked = postCollection[UniqueID + IdSeparator + "r" + IdSeparator + node.RadioGroup] == path;
                    else
                        node.Checked = Array.IndexOf(checkedPaths, path) >= 0;
                }
                node.Expanded = expanded.Contains("," + path + ",");
            });
            return false;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
        }
        #endregion

        #region 视图状态
        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), SaveNodes(nodes));
        }

        protected override void LoadViewState(object savedState)
        {
            Pair p = (Pair)savedState;
            base.LoadViewState(p.First);
            nodes.Clear();
            LoadNodes(nodes, (ArrayList)p.Second);
        }

        private static ArrayList SaveNodes(FlyTreeNodeCollection list)
        {
            ArrayList a = new ArrayList();
            foreach (FlyTreeNode n in list)
            {
                a.Add(new object[] { n.Text, n.Value, n.NavigateUrl, n.NavigateTarget, n.NodeTypeID, n.RadioGroup,
                    n.IsCheckbox, n.Checked, n.PopulateNodesOnDemand, n.Populated, n.Expanded, SaveNodes(n.ChildNodes) });
            }
            return a;
        }

        private static void LoadNodes(FlyTreeNodeCollection list, ArrayList a)
        {
            foreach (object[] o in a)
            {
                FlyTreeNode n = new FlyTreeNode();
                n.Text = (string)o[0];
                n.Value = (string)o[1];
                n.NavigateUrl = (string)o[2];
                n.NavigateTarget = (string)o[3];
                n.NodeTypeID = (string)o[4];
                n.RadioGroup = (string)o[5];
                n.IsCheckbox = (bool)o[6];
                n.Checked = (bool)o[7];
                n.PopulateNodesOnDemand = (bool)o[8];
                n.Populated = (bool)o[9];
                n.Expanded = (bool)o[10];
                LoadNodes(n.ChildNodes, (ArrayList)o[11]);
                list.Add(n);
            }
        }
        #endregion

        #region 输出
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.RegisterRequiresPostBack(this);
            Page.ClientScript.RegisterClientScriptBlock(typeof(FlyTreeView), "toggle",
                "function FlyTree_Toggle(a,hid,path){var ul=a.parentNode.getElementsByTagName('ul')[0];if(!ul)return false;"
                + "var open=ul.style.display=='none';ul.style.display=open?'':'none';a.innerHTML=open?'-':'+';"
                + "var h=document.getElementById(hid),v=(','+h.value+',').replace(','+path+',',',');if(open)v+=path+',';"
                + "h.value=v.replace(/^,+|,+$/g,'');return false;}", true);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            StringBuilder expanded = new StringBuilder();
            Walk(nodes, "", delegate(FlyTreeNode node, string path)
            {
                if (node.Expanded && node.ChildNodes.Count > 0) expanded.Append(expanded.Length > 0 ? "," : "").Append(path);
            });
            writer.Write("<input type=\"hidden\" id=\"" + ClientID + "_x\" name=\"" + UniqueID + IdSeparator + "x\" value=\"" + expanded + "\" />");
            RenderNodes(writer, nodes, "", true);
        }

        private void RenderNodes(HtmlTextWriter writer, FlyTreeNodeCollection list, string prefix, bool visible)
        {
            writer.Write(visible ? "<ul>" : "<ul style=\"display:none\">");
            for (int i = 0; i < list.Count; i++)
            {
                FlyTreeNode node = list[i];
                string path = prefix + i;
                string id = ClientID + "_n" + path;
                writer.Write(node.NodeTypeID.Length > 0 ? "<li class=\"" + HttpUtility.HtmlAttributeEncode(node.NodeTypeID) + "\">" : "<li>");
                if (node.PopulateNodesOnDemand && !node.Populated)
                    writer.Write("<a class=\"toggle\" href=\"" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackClientHyperlink(this, "p" + path)) + "\">+</a> ");
                else if (node.ChildNodes.Count > 0)
                    writer.Write("<a class=\"toggle\" href=\"#\" onclick=\"return FlyTree_Toggle(this,'" + ClientID + "_x','" + path + "')\">" + (node.Expanded ? "-" : "+") + "</a> ");
                if (node.IsCheckbox)
                {
                    bool radio = node.RadioGroup.Length > 0;
                    writer.Write("<input type=\"" + (radio ? "radio" : "checkbox") + "\" id=\"" + id + "\" name=\""
                        + HttpUtility.HtmlAttributeEncode(UniqueID + IdSeparator + (radio ? "r" + IdSeparator + node.RadioGroup : "c"))
                        + "\" value=\"" + path + "\"" + (node.Checked ? " checked=\"checked\"" : "") + " /> ");
                }
                if (node.NavigateUrl.Length > 0)
                    writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(node.NavigateUrl)) + "\""
                        + (node.NavigateTarget.Length > 0 ? " target=\"" + HttpUtility.HtmlAttributeEncode(node.NavigateTarget) + "\"" : "") + ">" + node.Text + "</a>");
                else if (node.IsCheckbox)
                    writer.Write("<label for=\"" + id + "\">" + node.Text + "</label>");
                else
                    writer.Write("<span>" + node.Text + "</span>");
                if (node.ChildNodes.Count > 0)
                    RenderNodes(writer, node.ChildNodes, path + "_", node.Expanded);
                writer.Write("</li>");
            }
            writer.Write("</ul>");
        }
        #endregion
    }
}
