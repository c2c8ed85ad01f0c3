using System;
using System.Windows.Forms;

namespace PocketHand2_Shared
{
    /// <summary>
    /// A check tree. On Windows CE it handles a tap on a node itself: it toggles the node's check
    /// on mouse-up and raises MouseUpOveride with it. Elsewhere the forms' AfterCheck handlers
    /// pass each check on.
    /// </summary>
    public class MyTreeView : TreeView
    {
        public delegate void MouseDownOverideEventHandler(TreeNode node);

        public event MouseDownOverideEventHandler MouseUpOveride;

        private bool overrideEnabled = (Environment.OSVersion.Platform == PlatformID.WinCE);

        public bool OverrideEnabled
        {
            get { return overrideEnabled; }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (!overrideEnabled)
            {
                return;
            }

            TreeNode node = GetNodeAt(e.X, e.Y);
            if (node == null)
            {
                return;
            }
            node.Checked = !node.Checked;

            if (MouseUpOveride != null)
            {
                MouseUpOveride(node);
            }
        }
    }
}
