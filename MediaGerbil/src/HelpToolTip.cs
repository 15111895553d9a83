namespace MediaGerbil
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A small "?" beside a control. Pointed at, it shows the target control's Tag as a tooltip
    /// titled ToolTipTitle; the Tag is read each time, so a target that changes it shows the new
    /// text.
    /// </summary>
    public class HelpToolTip : Label
    {
        private readonly ToolTip toolTip = new ToolTip { ShowAlways = true };

        public Control TargetControl { get; set; }

        public string ToolTipTitle
        {
            get { return toolTip.ToolTipTitle; }
            set { toolTip.ToolTipTitle = value; }
        }

        public HelpToolTip()
        {
            Text = "?";
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            toolTip.SetToolTip(this, TargetControl == null ? null : TargetControl.Tag as string);
            base.OnMouseEnter(e);
        }
    }
}
