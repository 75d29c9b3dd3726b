// Stand-in for NineRays FlyTreeView's node classes (FlyNodeTypeBase, FlyTreeNode, FlyTreeNodeCollection,
// FlyTreeNodeEventArgs): the members the selection dialogs set and read.
using System;
using System.Collections.ObjectModel;

namespace NineRays.WebControls
{
    /// <summary>节点的显示方式：复选框、单选组、链接目标</summary>
    public class FlyNodeTypeBase
    {
        private string radioGroup = string.Empty;
        private string navigateTarget = string.Empty;

        /// <summary>显示选择框</summary>
        public bool IsCheckbox { get; set; }

        /// <summary>同组节点只能选中一个（显示为单选框）</summary>
        public string RadioGroup
        {
            get { return radioGroup; }
            set { radioGroup = value ?? string.Empty; }
        }

        public string NavigateTarget
        {
            get { return navigateTarget; }
            set { navigateTarget = value ?? string.Empty; }
        }
    }

    public class FlyTreeNode : FlyNodeTypeBase
    {
        private string text = string.Empty;
        private string value = string.Empty;
        private string navigateUrl = string.Empty;
        private string nodeTypeID = string.Empty;
        private readonly FlyTreeNodeCollection childNodes = new FlyTreeNodeCollection();

        /// <summary>显示的文字（HTML）</summary>
        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value ?? string.Empty; }
        }

        public string NavigateUrl
        {
            get { return navigateUrl; }
            set { navigateUrl = value ?? string.Empty; }
        }

        /// <summary>节点类型，输出为 li 的 class</summary>
        public string NodeTypeID
        {
            get { return nodeTypeID; }
            set { nodeTypeID = value ?? string.Empty; }
        }

        public bool Checked { get; set; }

        /// <summary>展开时才经 PopulateNodes 事件加载子节点</summary>
        public bool PopulateNodesOnDemand { get; set; }

        public FlyTreeNodeCollection ChildNodes
        {
            get { return childNodes; }
        }

        internal bool Expanded;
        internal bool Populated;
    }

    public class FlyTreeNodeCollection : Collection<FlyTreeNode>
    {
    }

    public delegate void FlyTreeNodeEventHandler(object sender, FlyTreeNodeEventArgs e);

    public class FlyTreeNodeEventArgs : EventArgs
    {
        private readonly FlyTreeNode node;

        public FlyTreeNodeEventArgs(FlyTreeNode node)
        {
            this.node = node;
        }

        public FlyTreeNode Node
        {
            get { return node; }
        }
    }
}
